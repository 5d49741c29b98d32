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
-- The client and order management (GGCLient) in the same database.
CREATE TABLE IF NOT EXISTS cconfig (
  companycode varchar(10) PRIMARY KEY,
  osourceforqueue varchar(10) NOT NULL DEFAULT '',
  cardquantity integer NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS moreinfoclient (
  moreinfo_companycode varchar(10) NOT NULL,
  moreinfo_code varchar(10) NOT NULL,
  infoclient integer NOT NULL,
  PRIMARY KEY (moreinfo_companycode, moreinfo_code)
);
CREATE TABLE IF NOT EXISTS client (
  companycode varchar(10) NOT NULL,
  code varchar(20) NOT NULL,
  name varchar(60) NOT NULL DEFAULT '',
  surname varchar(60) NOT NULL DEFAULT '',
  sex varchar(1) NOT NULL DEFAULT '',
  birthdate timestamp NOT NULL DEFAULT '1900-01-01',
  address1 varchar(100) NOT NULL DEFAULT '',
  address2 varchar(100) NOT NULL DEFAULT '',
  address3 varchar(100) NOT NULL DEFAULT '',
  address4 varchar(100) NOT NULL DEFAULT '',
  postcode varchar(20) NOT NULL DEFAULT '',
  town varchar(60) NOT NULL DEFAULT '',
  country_listcode varchar(10) NOT NULL DEFAULT '',
  nationality_listcode varchar(10) NOT NULL DEFAULT '',
  telephonnumber varchar(20) NOT NULL DEFAULT '',
  mobilnumber varchar(20) NOT NULL DEFAULT '',
  mail varchar(100) NOT NULL DEFAULT '',
  mailing smallint NOT NULL DEFAULT 0,
  npai smallint NOT NULL DEFAULT 0,
  clienttype varchar(10) NOT NULL DEFAULT '',
  cexternalref varchar(40) NOT NULL DEFAULT '',
  cardquantity integer NOT NULL DEFAULT 0,
  creationdate timestamp NOT NULL DEFAULT '1900-01-01',
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS clientorder (
  companycode varchar(10) NOT NULL,
  code varchar(30) NOT NULL,
  client_code varchar(20) NOT NULL DEFAULT '',
  orderdate timestamp NOT NULL DEFAULT '1900-01-01',
  editiondate timestamp NOT NULL DEFAULT '1900-01-01',
  expectedsaledate timestamp NOT NULL DEFAULT '1900-01-01',
  canceldate timestamp NOT NULL DEFAULT '1900-01-01',
  cancelreason_listcode varchar(10) NOT NULL DEFAULT '',
  totalamount double precision NOT NULL DEFAULT 0,
  externalref varchar(40) NOT NULL DEFAULT '',
  ordersource_listcode varchar(10) NOT NULL DEFAULT '',
  sendtohome smallint NOT NULL DEFAULT 0,
  salecashdeskmodel varchar(10) NOT NULL DEFAULT '',
  worktable integer NOT NULL DEFAULT 0,
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS soorder (
  internalref double precision PRIMARY KEY,
  maininternalref double precision NOT NULL DEFAULT 0,
  linkquantity integer NOT NULL DEFAULT 0,
  companycode varchar(10) NOT NULL,
  order_code varchar(30) NOT NULL,
  ordercompanycode varchar(10) NOT NULL DEFAULT '',
  client_code varchar(20) NOT NULL DEFAULT '',
  clientcompanycode varchar(10) NOT NULL DEFAULT '',
  scashstate_internalref varchar(60) NOT NULL DEFAULT '',
  ticketcompanycode varchar(10) NOT NULL DEFAULT '',
  ticketcode varchar(10) NOT NULL DEFAULT '',
  ticketminunit integer NOT NULL DEFAULT 0,
  ticketusage integer NOT NULL DEFAULT 0,
  ticketlabel varchar(60) NOT NULL DEFAULT '',
  pricegroupcode varchar(10) NOT NULL DEFAULT '',
  maincurrencycode varchar(3) NOT NULL DEFAULT '',
  quantity integer NOT NULL DEFAULT 1,
  insertnum integer NOT NULL DEFAULT 0,
  ticketprice double precision NOT NULL DEFAULT 0,
  amount double precision NOT NULL DEFAULT 0,
  taxrate double precision NOT NULL DEFAULT 0,
  deposit smallint NOT NULL DEFAULT 0,
  startvaliditydate timestamp NOT NULL DEFAULT '1900-01-01',
  endvaliditydate timestamp NOT NULL DEFAULT '1900-01-01',
  insertdate timestamp NOT NULL DEFAULT '1900-01-01',
  worktable integer NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS smiorder (
  internalref double precision PRIMARY KEY,
  soorder_internalref double precision NOT NULL,
  companycode varchar(10) NOT NULL,
  order_code varchar(30) NOT NULL,
  numorder integer NOT NULL DEFAULT 1,
  moreinfocompanycode varchar(10) NOT NULL DEFAULT '',
  moreinfocode varchar(10) NOT NULL DEFAULT '',
  info varchar(255) NOT NULL DEFAULT '',
  worktable integer NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS cashdesk (
  companycode varchar(10) NOT NULL,
  code varchar(10) NOT NULL,
  label varchar(60) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code)
);
