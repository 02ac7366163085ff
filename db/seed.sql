INSERT INTO RESOURCES.CONTACTIDENTITY VALUES
	(101, 'Acme Homes', '', 'Acme', '12-3456789', ''),
	(102, 'Acme Builders', '', 'Acme Build', '98-7654321', ''),
	(103, 'Summit Construction', '', '', '55-1234567', ''),
	(104, 'Smith', 'John', '', '', '1234'),
	(105, 'Smith', 'Jane', '', '', '5678');
INSERT INTO RESOURCES.CONTACT VALUES
	(201, 101, '100 Main St', 'Suite 1', 'Springfield', 'IL', '62701'),
	(202, 101, '200 Oak Ave', '', 'Springfield', 'IL', '62702'),
	(203, 102, '300 Elm St', '', 'Shelbyville', 'IL', '62565'),
	(204, 103, '400 Pine Rd', '', 'Springfield', 'IL', '62703'),
	(205, 104, '12 Cedar Ln', '', 'Springfield', 'IL', '62704'),
	(206, 105, '34 Walnut Ct', '', 'Capital City', 'IL', '62705');

INSERT INTO PROPERTY.DIRECTION VALUES (2, 'N'), (3, 'S'), (4, 'E'), (5, 'W');
INSERT INTO PROPERTY.SUFFIX VALUES (2, 'St'), (3, 'Ave'), (4, 'Rd');
INSERT INTO PROPERTY.STREETTYPE VALUES (2, 'Street'), (3, 'Avenue'), (4, 'Road');
INSERT INTO PROPERTY.ADDRSTATUS VALUES (2, 'Active');
-- 301 and 306 can get a builder account; 302 has an owner account, 303 a builder account,
-- 304 no services, 305 only services a builder may not take.
INSERT INTO PROPERTY.ADDRESS VALUES
	(301, 10, 2, 'Maple', 2, 2, '', '', 'Springfield', 'IL', '62701', 2),
	(302, 12, 2, 'Maple', 2, 2, '', '', 'Springfield', 'IL', '62701', 2),
	(303, 14, 2, 'Maple', 2, 2, '', '', 'Springfield', 'IL', '62701', 2),
	(304, 20, NULL, 'Birch', 3, 3, '', '', 'Springfield', 'IL', '62702', 2),
	(305, 22, NULL, 'Birch', 3, 3, '', 'Unit B', 'Springfield', 'IL', '62702', 2),
	(306, 24, NULL, 'Birch', 3, 3, '', '', 'Springfield', 'IL', '62702', 2);

INSERT INTO METERMANAGEMENT_WATER.ROUTE VALUES (401, 'R100', 'Maple route'), (402, 'R200', 'Birch route');
INSERT INTO METERMANAGEMENT_WATER.RTADDR VALUES (401, 301), (401, 302), (401, 303), (402, 304), (402, 305), (402, 306);

INSERT INTO BILLING.ACCOUNT VALUES (501, 'O000501', 'Owner', 302, NULL, '2020-01-01'), (502, 'B000502', 'Builder', 303, 203, '2024-06-01');
INSERT INTO BILLING.SERVICE VALUES
	(601, 301, 'Water', 1), (602, 301, 'Sewer', 0), (603, 302, 'Water', 1), (604, 303, 'Water', 1),
	(605, 305, 'Irrigation', 0), (606, 306, 'Water', 1);
INSERT INTO BILLING.ACCOUNTSERVICE VALUES (501, 603), (502, 604);
