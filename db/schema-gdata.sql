-- GData: the company (operator) data the programs read. Names unquoted (lower case); booleans
-- as smallint 0/1, as the programs' SQL compares them with numbers.
CREATE TABLE IF NOT EXISTS company (
  code varchar(10) PRIMARY KEY,
  name varchar(60) NOT NULL DEFAULT '',
  mail varchar(100) NOT NULL DEFAULT '',
  mailservername varchar(100) NOT NULL DEFAULT '',
  mailserverport integer NOT NULL DEFAULT 25,
  mailserverlogin varchar(100) NOT NULL DEFAULT '',
  mailserverpwd varchar(100) NOT NULL DEFAULT '',
  mailssl smallint NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS currency (
  code varchar(3) PRIMARY KEY,
  label varchar(40) NOT NULL DEFAULT '',
  ismain smallint NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS pricegroup (
  companycode varchar(10) NOT NULL,
  code varchar(10) NOT NULL,
  label varchar(60) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS tax (
  companycode varchar(10) NOT NULL,
  code varchar(10) NOT NULL,
  startdate timestamp NOT NULL,
  rate double precision NOT NULL,
  PRIMARY KEY (companycode, code, startdate)
);
CREATE TABLE IF NOT EXISTS ticket (
  companycode varchar(10) NOT NULL,
  code varchar(10) NOT NULL,
  minunit integer NOT NULL DEFAULT 0,
  label varchar(60) NOT NULL DEFAULT '',
  tax_companycode varchar(10) NOT NULL DEFAULT '',
  taxcode varchar(10) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code, minunit)
);
CREATE TABLE IF NOT EXISTS ticketinpg (
  pricegroup_companycode varchar(10) NOT NULL,
  pricegroup_code varchar(10) NOT NULL,
  ticket_companycode varchar(10) NOT NULL,
  ticket_code varchar(10) NOT NULL,
  ticket_minunit integer NOT NULL DEFAULT 0,
  validitydays integer NOT NULL DEFAULT 0,
  PRIMARY KEY (pricegroup_companycode, pricegroup_code, ticket_companycode, ticket_code, ticket_minunit)
);
CREATE TABLE IF NOT EXISTS ticketmoreinfo (
  pricegroup_companycode varchar(10) NOT NULL,
  pricegroup_code varchar(10) NOT NULL,
  ticket_companycode varchar(10) NOT NULL,
  ticket_code varchar(10) NOT NULL,
  ticket_minunit integer NOT NULL DEFAULT 0,
  linkorder integer NOT NULL DEFAULT 0,
  moreinfo_companycode varchar(10) NOT NULL,
  moreinfo_code varchar(10) NOT NULL,
  mandatory smallint NOT NULL DEFAULT 0,
  copy smallint NOT NULL DEFAULT 0,
  externalcode smallint NOT NULL DEFAULT 0,
  PRIMARY KEY (pricegroup_companycode, pricegroup_code, ticket_companycode, ticket_code, ticket_minunit, linkorder)
);
CREATE TABLE IF NOT EXISTS cashdeskmodel (
  companycode varchar(10) NOT NULL,
  code varchar(10) NOT NULL,
  label varchar(60) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS infolistitem (
  companycode varchar(10) NOT NULL,
  listcode varchar(10) NOT NULL,
  code varchar(20) NOT NULL,
  label varchar(60) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, listcode, code)
);
