-- GDta: the internet sales (orders waiting for integration, their items and tickets, the
-- published catalogue). Names unquoted (lower case); "no date" is 1900-01-01; booleans as
-- smallint 0/1, as the programs' SQL compares them with numbers.
CREATE TABLE IF NOT EXISTS "order" (
  internalref varchar(40) PRIMARY KEY,
  partner_companycode varchar(10) NOT NULL DEFAULT '',
  partner_code varchar(20) NOT NULL DEFAULT '',
  contract_companycode varchar(10) NOT NULL DEFAULT '',
  contract_code varchar(20) NOT NULL DEFAULT '',
  contact_companycode varchar(10) NOT NULL DEFAULT '',
  contact_contactid varchar(40) NOT NULL DEFAULT '',
  confirmationnumber varchar(40) NOT NULL DEFAULT '',
  orderdate timestamp NOT NULL DEFAULT '1900-01-01',
  insertdate timestamp NOT NULL DEFAULT '1900-01-01',
  accountingdate timestamp NOT NULL DEFAULT '1900-01-01'
);
CREATE TABLE IF NOT EXISTS orderattribute (
  order_internalref varchar(40) NOT NULL,
  akey varchar(40) NOT NULL,
  stringvalue varchar(255) NOT NULL DEFAULT '',
  type integer NOT NULL DEFAULT 0,
  PRIMARY KEY (order_internalref, akey)
);
CREATE TABLE IF NOT EXISTS orderitemattribute (
  order_internalref varchar(40) NOT NULL,
  orderitemid varchar(40) NOT NULL,
  akey varchar(40) NOT NULL,
  stringvalue varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (order_internalref, orderitemid, akey)
);
CREATE TABLE IF NOT EXISTS orderitem (
  order_internalref varchar(40) NOT NULL,
  orderitemid varchar(40) NOT NULL,
  mainorderitemid varchar(40) NOT NULL DEFAULT '0',
  contact_companycode varchar(10) NOT NULL DEFAULT '',
  contact_contactid varchar(40) NOT NULL DEFAULT '',
  productid varchar(40) NOT NULL DEFAULT '',
  consumercategoryid varchar(40) NOT NULL DEFAULT '',
  pricecategoryid varchar(40) NOT NULL DEFAULT '',
  validitystartdate timestamp NOT NULL DEFAULT '1900-01-01',
  ticketprice double precision NOT NULL DEFAULT 0,
  quantity integer NOT NULL DEFAULT 1,
  canceledquantity integer NOT NULL DEFAULT 0,
  currencycode varchar(3) NOT NULL DEFAULT '',
  isdepotticket smallint NOT NULL DEFAULT 0,
  operationtype integer NOT NULL DEFAULT 0,
  ordertype integer NOT NULL DEFAULT 0,
  orderitemtype integer NOT NULL DEFAULT 0,
  integrationstatus integer NOT NULL DEFAULT 0,
  reservationnumber varchar(40) NOT NULL DEFAULT '',
  errorcode integer NOT NULL DEFAULT 0,
  errormessage varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (order_internalref, orderitemid)
);
CREATE TABLE IF NOT EXISTS ticketitem (
  order_internalref varchar(40) NOT NULL,
  orderitemid varchar(40) NOT NULL,
  ticketitemid varchar(40) NOT NULL,
  contact_companycode varchar(10) NOT NULL DEFAULT '',
  contact_contactid varchar(40) NOT NULL DEFAULT '',
  ticketnumber integer NOT NULL DEFAULT 0,
  identification varchar(40) NOT NULL DEFAULT '',
  identificationtype integer NOT NULL DEFAULT 0,
  iscanceled smallint NOT NULL DEFAULT 0,
  integrationstatus integer NOT NULL DEFAULT 0,
  reservationnumber varchar(40) NOT NULL DEFAULT '',
  acreservationnumber varchar(40) NOT NULL DEFAULT '',
  permissionserialnumber varchar(40) NOT NULL DEFAULT '',
  acpermissionserialnumber varchar(40) NOT NULL DEFAULT '',
  errorcode integer NOT NULL DEFAULT 0,
  errormessage varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (order_internalref, ticketitemid)
);
CREATE TABLE IF NOT EXISTS publishedticket (
  companycode varchar(10) NOT NULL,
  internalref varchar(40) NOT NULL,
  partner_companycode varchar(10) NOT NULL DEFAULT '',
  partner_code varchar(20) NOT NULL DEFAULT '',
  contract_companycode varchar(10) NOT NULL DEFAULT '',
  contract_code varchar(20) NOT NULL DEFAULT '',
  productid varchar(40) NOT NULL DEFAULT '',
  consumercategoryid varchar(40) NOT NULL DEFAULT '',
  pricecategoryid varchar(40) NOT NULL DEFAULT '',
  pricegroupcompanycode varchar(10) NOT NULL DEFAULT '',
  pricegroupcode varchar(10) NOT NULL DEFAULT '',
  ticketcompanycode varchar(10) NOT NULL DEFAULT '',
  ticketcode varchar(10) NOT NULL DEFAULT '',
  ticketminunit integer NOT NULL DEFAULT 0,
  ticketusage integer NOT NULL DEFAULT 0,
  PRIMARY KEY (companycode, internalref)
);
CREATE TABLE IF NOT EXISTS publishedproperty (
  publishedticket_companycode varchar(10) NOT NULL,
  publishedticket_internalref varchar(40) NOT NULL,
  pkey varchar(40) NOT NULL,
  pvalue varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (publishedticket_companycode, publishedticket_internalref, pkey)
);
CREATE TABLE IF NOT EXISTS partner (
  companycode varchar(10) NOT NULL,
  code varchar(20) NOT NULL,
  cashdeskcode varchar(10) NOT NULL DEFAULT '',
  usercode varchar(10) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS contract (
  companycode varchar(10) NOT NULL,
  code varchar(20) NOT NULL,
  cashdeskmodelcode varchar(10) NOT NULL DEFAULT '',
  PRIMARY KEY (companycode, code)
);
CREATE TABLE IF NOT EXISTS partnercontract (
  partner_companycode varchar(10) NOT NULL,
  partner_code varchar(20) NOT NULL,
  contract_companycode varchar(10) NOT NULL,
  contract_code varchar(20) NOT NULL,
  PRIMARY KEY (partner_companycode, partner_code, contract_companycode, contract_code)
);
CREATE TABLE IF NOT EXISTS contact (
  companycode varchar(10) NOT NULL,
  contactid varchar(40) NOT NULL,
  contacttype varchar(10) NOT NULL DEFAULT 'B2C',
  clientcode varchar(20) NOT NULL DEFAULT '',
  updateneeded smallint NOT NULL DEFAULT 0,
  dtacontactid varchar(40) NOT NULL DEFAULT '',
  firstname varchar(60) NOT NULL DEFAULT '',
  lastname varchar(60) NOT NULL DEFAULT '',
  gender integer NOT NULL DEFAULT 0,
  birthdate timestamp NOT NULL DEFAULT '1900-01-01',
  phone varchar(40) NOT NULL DEFAULT '',
  mobilephone varchar(40) NOT NULL DEFAULT '',
  email varchar(100) NOT NULL DEFAULT '',
  acceptsmailing smallint NOT NULL DEFAULT 0,
  photo bytea,
  PRIMARY KEY (companycode, contactid)
);
CREATE TABLE IF NOT EXISTS address (
  contact_companycode varchar(10) NOT NULL,
  contact_contactid varchar(40) NOT NULL,
  addressnumber integer NOT NULL,
  firstaddress varchar(100) NOT NULL DEFAULT '',
  secondaddress varchar(100) NOT NULL DEFAULT '',
  thirdaddress varchar(100) NOT NULL DEFAULT '',
  fourthaddress varchar(100) NOT NULL DEFAULT '',
  postalcode varchar(20) NOT NULL DEFAULT '',
  city varchar(60) NOT NULL DEFAULT '',
  region varchar(60) NOT NULL DEFAULT '',
  country varchar(10) NOT NULL DEFAULT '',
  PRIMARY KEY (contact_companycode, contact_contactid, addressnumber)
);
CREATE TABLE IF NOT EXISTS contactattribute (
  contact_companycode varchar(10) NOT NULL,
  contact_contactid varchar(40) NOT NULL,
  akey varchar(40) NOT NULL,
  stringvalue varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (contact_companycode, contact_contactid, akey)
);
CREATE TABLE IF NOT EXISTS flextranslater (
  tablecode varchar(10) NOT NULL,
  dcode varchar(20) NOT NULL,
  fcode varchar(20) NOT NULL DEFAULT '',
  PRIMARY KEY (tablecode, dcode)
);
