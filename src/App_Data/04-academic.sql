-- Credits, batch sections, regulations and their maximum marks, periods.
create table tblCredits (
  CourseId int not null,
  FromSemester int not null,
  ToSemester int not null,
  NoOfCredits int not null,
  primary key (CourseId, FromSemester, ToSemester)
);
insert into tblCredits (CourseId, FromSemester, ToSemester, NoOfCredits) values (1, 1, 2, 40);

create table tblBranchSections (
  SerialNo int not null auto_increment primary key,
  CourseId int not null,
  BranchId int not null,
  Batch int not null,
  NoOfSections int not null,
  unique (CourseId, BranchId, Batch)
);
insert into tblBranchSections (CourseId, BranchId, Batch, NoOfSections) values (1, 1, 2024, 2);

create table tblRegulations (
  CourseId int not null,
  Regulation varchar(20) not null,
  primary key (CourseId, Regulation)
);
insert into tblRegulations (CourseId, Regulation) values (1, 'R18'), (1, 'R22'), (2, 'R19');

create table tblRegulationMaxMarks (
  CourseId int not null,
  Regulation varchar(20) not null,
  SubjectType char(1) not null,   -- T theory, L lab, P project, M mini-project, V viva, S seminar, Z elective
  IntMarks smallint not null,
  ExtMarks smallint not null,
  ExternalPass smallint not null,
  TotalPassMarks smallint not null,
  primary key (CourseId, Regulation, SubjectType)
);
insert into tblRegulationMaxMarks values (1, 'R18', 'T', 25, 75, 26, 40), (1, 'R18', 'L', 25, 50, 25, 38);

create table tblPeriods (
  PeriodID int not null auto_increment primary key,
  CourseID int not null,
  YearID int not null,
  BranchId int not null,
  Period int not null,
  StartTime varchar(10) not null,
  EndTime varchar(10) not null,
  NoOfPeriods int not null,        -- periods a day for the year and branch
  unique (YearID, BranchId, Period)
);
