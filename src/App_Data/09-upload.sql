-- Upload screen: the tables it copies to the remote server, the sysobjects view its SQL reads,
-- and the remote database CollegeRemote with the same tables.
create table tblCirculars (
  CircularId int not null auto_increment primary key,
  CircularDate date,
  Subject varchar(200) not null,
  Description text
);
create table tblExamsSchedules (
  ScheduleId int not null auto_increment primary key,
  ExamName varchar(100) not null,
  SubjectId int,
  ExamDate date
);
create table tblFacultyAssignments (
  AssignmentId int not null auto_increment primary key,
  EmpId int,
  SubjectId int,
  Title varchar(200) not null,
  DueDate date
);
create table tblStudentAchievements (
  AchievementId int not null auto_increment primary key,
  StudentId int,
  Achievement varchar(200) not null,
  AchievedOn date
);
create table tblStudentLogId (
  StudentId int not null primary key,
  LogId varchar(50) not null,
  Password varchar(100)
);
create table tblStudentPresentations (
  PresentationId int not null auto_increment primary key,
  StudentId int,
  Topic varchar(200) not null,
  PresentedOn date
);
create table tblTimeTable (
  TimeTableId int not null auto_increment primary key,
  BranchId int,
  SemesterId int,
  Section varchar(10)
);
create table tblTimeTableDetails (
  TimeTableId int not null,
  DayNo int not null,
  PeriodNo int not null,
  SubjectId int
);
-- lower_case_table_names=1 keeps names in lower case: the comment holds the name as written.
create table tblBTech_AttendanceHeld (
  SubjectId int not null,
  Section varchar(10),
  HeldOn date not null,
  PeriodNo int not null
) comment 'tblBTech_AttendanceHeld';
create table tblBTech_AttendanceAttend (
  StudentId int not null,
  SubjectId int not null,
  HeldOn date not null,
  PeriodNo int not null
) comment 'tblBTech_AttendanceAttend';
create table tblBTech_InternalMarks (
  StudentId int not null,
  SubjectId int not null,
  ExamNo int not null,
  Marks decimal(6,2)
) comment 'tblBTech_InternalMarks';

create view sysobjects as
  select if(table_type = 'BASE TABLE' and table_comment <> '', table_comment, table_name) as name,
         if(table_type = 'VIEW', 'V', 'U') as xtype
  from information_schema.tables where table_schema = 'ecapdb';

create database CollegeRemote;
use CollegeRemote;
create table tblCirculars like ecapdb.tblCirculars;
create table tblExamsSchedules like ecapdb.tblExamsSchedules;
create table tblFacultyAssignments like ecapdb.tblFacultyAssignments;
create table tblStudentAchievements like ecapdb.tblStudentAchievements;
create table tblStudentLogId like ecapdb.tblStudentLogId;
create table tblStudentPresentations like ecapdb.tblStudentPresentations;
create table tblTimeTable like ecapdb.tblTimeTable;
create table tblTimeTableDetails like ecapdb.tblTimeTableDetails;
create table tblUsers like ecapdb.tblUsers;
create table tblBTech_AttendanceHeld like ecapdb.tblBTech_AttendanceHeld;
create table tblBTech_AttendanceAttend like ecapdb.tblBTech_AttendanceAttend;
create table tblBTech_InternalMarks like ecapdb.tblBTech_InternalMarks;
