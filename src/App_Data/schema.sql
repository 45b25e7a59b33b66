-- Schema of the telvoFen database (MariaDB), for AlterioDBContext: the tables that the site's
-- jobs use and the view behind the product menu. Applying it again changes nothing.
CREATE TABLE IF NOT EXISTS tbCategory (
  CatID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CatNameVN varchar(200) NOT NULL,
  CatNameEN varchar(200) NULL,
  CreateDate datetime NULL,
  UpdateDate datetime NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbSubCategory (
  SubID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CatID int NOT NULL,
  SubNameVN varchar(200) NOT NULL,
  SubNameEN varchar(200) NULL,
  SubDescriptionVN longtext NOT NULL,
  SubDescriptionEN longtext NULL,
  CreateDate datetime NULL,
  UpdateDate datetime NULL,
  FOREIGN KEY (CatID) REFERENCES tbCategory (CatID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbProduct (
  ProductID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SubID int NOT NULL,
  ProductNameVN varchar(500) NULL,
  ProductNameEN varchar(500) NULL,
  SpecificationVN varchar(200) NULL,
  SpecificationEN varchar(200) NULL,
  DescriptionVN varchar(1000) NULL,
  DescriptionEN varchar(1000) NULL,
  ProductUrl longtext NULL,
  CreateDate datetime NULL,
  UpdateDate datetime NULL,
  FOREIGN KEY (SubID) REFERENCES tbSubCategory (SubID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbExhibition (
  ExhID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TitleVN varchar(500) NOT NULL,
  TitleEN varchar(500) NULL,
  StartDate datetime NOT NULL,
  EndDate datetime NOT NULL,
  StartHour smallint NOT NULL,
  EndHour smallint NOT NULL,
  StartMinute smallint NOT NULL,
  EndMinute smallint NOT NULL,
  VenueVN varchar(200) NOT NULL,
  VenueEN varchar(200) NULL,
  SubjectVN longtext NOT NULL,
  SubjectEN longtext NULL,
  AttendedVN varchar(200) NOT NULL,
  AttendedEN varchar(200) NULL,
  AreaVN longtext NOT NULL,
  AreaEN longtext NULL,
  GuestAttendVN varchar(200) NOT NULL,
  GuestAttendEN varchar(200) NULL,
  HolderVN longtext NOT NULL,
  HolderEN longtext NULL,
  CooperateVN longtext NOT NULL,
  CooperateEN longtext NULL,
  SponsorVN longtext NOT NULL,
  SponsorEN longtext NULL,
  SponsorInfVN longtext NOT NULL,
  SponsorInfEN longtext NULL,
  TargetVN longtext NOT NULL,
  TargetEN longtext NULL
) DEFAULT CHARSET=utf8mb4;

CREATE OR REPLACE VIEW vSubNavigation AS
  SELECT s.SubID, c.CatID, c.CatNameVN, c.CatNameEN, s.SubNameVN, s.SubNameEN
  FROM tbSubCategory s INNER JOIN tbCategory c ON c.CatID = s.CatID;
