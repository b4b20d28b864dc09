-- The college's own details (one row), printed at the head of reports.
create table tblCollegeDetails (
  CollegeDetailId int not null primary key default 1,
  CollegeName varchar(200) not null,
  SubHeading varchar(200) not null default '',
  ShortName varchar(50) not null default '',
  CollegeAddress varchar(500) not null default '',
  ContactNumber varchar(50) not null default '',
  WebSite varchar(100) not null default '',
  EMailID varchar(100) not null default '',
  ApprovedBy varchar(100) not null default '',
  AffiliatedTo varchar(200) not null default '',
  UniversityPlace varchar(100) not null default '',
  CollegeCode varchar(20) not null default ''
);
