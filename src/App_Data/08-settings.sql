-- User levels and their screen permissions, student screens, settings; the library database.
create table tblUserLevels (
  LevelId int not null auto_increment primary key,
  LevelName varchar(50) not null unique
);
insert into tblUserLevels (LevelId, LevelName) values (1, 'Administrator'), (2, 'Staff');

create table tblModules (
  ModuleId int not null auto_increment primary key,
  ModuleName varchar(50) not null unique
);
insert into tblModules (ModuleName) values ('Admin'), ('Fees'), ('Library');

-- ScreenName, ParentScreen: General.EncryptFromBase64String(name, "XXXXXXXX"), as UserLevels reads them
create table tblScreens (
  ScreenId int not null auto_increment primary key,
  ModuleId int not null,
  ScreenName varchar(200) not null,
  ParentScreen varchar(200) not null
);
insert into tblScreens (ModuleId, ScreenName, ParentScreen) values
  (1, 'AVH0ypQvQnNFWfxOe5KTpg==', 'XYIddtkrCbw='), (1, 'tPe1HKw/EEM=', 'XYIddtkrCbw='), (1, 'wJRrfiNEOpaI+maTZpHSMA==', 'XYIddtkrCbw='),
  (1, 'k8rB1cixaDWqCUV5Nczb+g==', 'Xvtly4Xt8nDNdY00NA3S7A=='), (1, 'cPBIBSqpI1RH+Xj/2avaEqhQ6wgD1beD', 'Xvtly4Xt8nDNdY00NA3S7A=='),
  (2, 'ejhE/6hxdr67tdEJXsSFHw==', 'UAhDlF24/EQ='), (2, 'j+BON+tozKMS6vGqKquDlQ==', 'UAhDlF24/EQ=');

create table tblLevelPermissions (
  LevelId int not null,
  ModuleId int not null,
  ScreenId int not null,
  AllowRead tinyint(1) not null default 0,
  AllowNew tinyint(1) not null default 0,
  AllowEdit tinyint(1) not null default 0,
  AllowDelete tinyint(1) not null default 0,
  AllowPrint tinyint(1) not null default 0,
  AllowAll tinyint(1) not null default 0,
  ShowAllDeptData tinyint(1) not null default 0,
  primary key (LevelId, ScreenId)
);

create table tblStudentScreens (
  ScreenId int not null auto_increment primary key,
  ScreenName varchar(100) not null unique,
  IsShow tinyint(1) not null default 1
);
insert into tblStudentScreens (ScreenName, IsShow) values ('Attendance', 1), ('Marks', 1), ('Fee Details', 1), ('Time Table', 0);

-- GetSettings joins the values in SettingId order with '|'; the fifth is the backup location.
create table tblSettings (
  SettingId int not null primary key,
  SettingName varchar(50) not null unique,
  SettingValue varchar(200) not null
);
insert into tblSettings values (1, 'AcademicYear', '2024-25'), (2, 'AttendanceType', 'Period'), (3, 'CollegeCode', 'CAP'),
  (4, 'ReceiptPrefix', 'FR'), (5, 'BackupLocation', '/var/backups/ecap');

-- the library's own database (the backup screen's "L" backup)
create database if not exists CollegeDB;
use CollegeDB;
create table tblBooks (
  BookId int not null auto_increment primary key,
  Title varchar(200) not null,
  Author varchar(100) not null
);
insert into tblBooks (Title, Author) values ('Engineering Mathematics', 'B. S. Grewal'), ('Data Structures', 'S. Lipschutz');
