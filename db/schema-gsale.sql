-- GSale: the database shared by the cash desks; the reader log of the self-service readers.
-- "No date" is 1900-01-01; booleans as smallint 0/1.
CREATE TABLE IF NOT EXISTS readerlog (
  internalref double precision PRIMARY KEY,
  reservation smallint NOT NULL DEFAULT 0,
  companycode varchar(10) NOT NULL DEFAULT '',
  cashdeskcode varchar(10) NOT NULL DEFAULT '',
  readdate timestamp NOT NULL,
  issuercontrolid integer NOT NULL DEFAULT 0,
  domainnumber integer NOT NULL DEFAULT 0,
  cardnumber varchar(40) NOT NULL DEFAULT '',
  permissionserialnumber varchar(40) NOT NULL DEFAULT '',
  customersdref integer NOT NULL DEFAULT 0,
  validitysdref integer NOT NULL DEFAULT 0,
  depot smallint NOT NULL DEFAULT 0,
  startvaliditydate timestamp NOT NULL DEFAULT '1900-01-01',
  endvaliditydate timestamp NOT NULL DEFAULT '1900-01-01'
);
