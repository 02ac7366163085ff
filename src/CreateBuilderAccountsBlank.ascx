<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsBlank" %>
