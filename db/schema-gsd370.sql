-- GSD370: the 370 (Ski+) access control's database as 002 GuiKDReader reads it (GSDControl.GGSD370,
-- GACSki370, GACPermission): the keycards' permissions and their uses, the reference tables
-- (domains, customer types, validities, credits) and the produced reservations (WDL).
-- Names unquoted (lower case); "no date" is 1900-01-01; booleans as smallint 0/1.
CREATE TABLE IF NOT EXISTS kcpermission (
  upid varchar(40) PRIMARY KEY,
  kcnr bigint NOT NULL,
  chipid integer NOT NULL,
  label varchar(60) NOT NULL DEFAULT '',
  ticketcode varchar(10) NOT NULL DEFAULT '',
  issuercompanycode varchar(10) NOT NULL DEFAULT '',
  issuercontrolid integer NOT NULL DEFAULT 0,
  domainnumber integer NOT NULL DEFAULT 0,
  status integer NOT NULL DEFAULT 0,
  deposit smallint NOT NULL DEFAULT 0,
  startvaliditydate timestamp NOT NULL DEFAULT '1900-01-01',
  endvaliditydate timestamp NOT NULL DEFAULT '1900-01-01',
  customertype_sdref integer NOT NULL DEFAULT 0,
  validity_sdref integer NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS kcusage (
  upid varchar(40) NOT NULL,
  kcnr bigint NOT NULL,
  usagedate timestamp NOT NULL,
  gate varchar(40) NOT NULL DEFAULT '',
  PRIMARY KEY (upid, usagedate)
);
CREATE TABLE IF NOT EXISTS acskidomain (
  sdinternalref integer PRIMARY KEY,
  companyid integer NOT NULL,
  sdlabel varchar(60) NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS acskicustomertype (
  sdinternalref integer PRIMARY KEY,
  sdlabel varchar(60) NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS acskivalidity (
  sdinternalref integer PRIMARY KEY,
  sdlabel varchar(60) NOT NULL DEFAULT '',
  sddomaincode integer NOT NULL DEFAULT 0,
  sdlawcontrol integer NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS acskihourcredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS acskitimecredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS acskinoconstimecredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS acskipointcredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS acskimulticredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS acskisectioncredit (sdinternalref integer PRIMARY KEY, sdrefunit integer NOT NULL DEFAULT 0, sdnumberofunit integer NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS wdl (
  kcnr bigint NOT NULL,
  psnr varchar(40) NOT NULL,
  ktja integer NOT NULL DEFAULT 0,
  prdt timestamp
);
