-- GSale: the database shared by the cash desks; the reader log of the self-service readers.
CREATE TABLE IF NOT EXISTS readerlog (
  internalref double precision PRIMARY KEY,
  companycode varchar(10) NOT NULL DEFAULT '',
  cashdeskcode varchar(10) NOT NULL DEFAULT '',
  readdate timestamp NOT NULL,
  serialnumber varchar(40) NOT NULL DEFAULT '',
  pool integer NOT NULL DEFAULT 0,
  info varchar(255) NOT NULL DEFAULT ''
);
