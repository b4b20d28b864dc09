-- Courses, years, semesters, departments, employees, branches, students, revenue heads:
-- the college's structure that most screens read.
create table tblCourses (
  CourseId int not null auto_increment primary key,
  CourseName varchar(50) not null unique,
  IsCollegeCourse tinyint not null default 0   -- 1: a course this college runs
);
insert into tblCourses (CourseName, IsCollegeCourse) values ('B.Tech', 1), ('MBA', 1), ('M.Tech', 0), ('MCA', 0);

create table tblYears (
  YearId int not null auto_increment primary key,
  CourseId int not null,
  YearName varchar(20) not null
);
insert into tblYears (CourseId, YearName) values
  (1, 'I Year'), (1, 'II Year'), (1, 'III Year'), (1, 'IV Year'), (2, 'I Year'), (2, 'II Year'),
  (3, 'I Year'), (3, 'II Year'), (4, 'I Year'), (4, 'II Year'), (4, 'III Year');

create table tblSemesters (
  SemesterId int not null auto_increment primary key,
  CourseId int not null,
  YearId int not null,
  SemesterName varchar(20) not null
);
insert into tblSemesters (CourseId, YearId, SemesterName) values
  (1, 1, 'I-I'), (1, 1, 'I-II'), (1, 2, 'II-I'), (1, 2, 'II-II'), (1, 3, 'III-I'), (1, 3, 'III-II'),
  (1, 4, 'IV-I'), (1, 4, 'IV-II'), (2, 5, 'I-I'), (2, 5, 'I-II'), (2, 6, 'II-I'), (2, 6, 'II-II');

create table tblDesignations (
  DesignationID int not null auto_increment primary key,
  Designation varchar(50) not null unique
);
insert into tblDesignations (Designation) values ('Professor'), ('Associate Professor'), ('Assistant Professor');

create table tblDepartments (
  DepartmentId int not null auto_increment primary key,
  DepartmentCode varchar(10) not null unique,
  DepartmentName varchar(100) not null unique,
  DesignationId int null,
  HOD int null              -- EmployeeId of the head of the department
);
insert into tblDepartments (DepartmentCode, DepartmentName, DesignationId, HOD) values
  ('CSE', 'Computer Science', 1, 1), ('ECE', 'Electronics', null, null), ('MBA', 'Management Studies', null, null);

create table tblEmployees (
  EmployeeId int not null auto_increment primary key,
  EmployeeCode varchar(20) not null unique,
  EmployeeName varchar(100) not null,
  DepartmentId int not null,
  DesignationId int not null
);
insert into tblEmployees (EmployeeCode, EmployeeName, DepartmentId, DesignationId) values
  ('E001', 'R. Rao', 1, 1), ('E002', 'S. Devi', 1, 3), ('E003', 'K. Kumar', 2, 2);

create table tblBranches (
  BranchId int not null auto_increment primary key,
  CourseId int not null,
  DepartmentId int not null,
  BranchName varchar(100) not null,
  Branch varchar(20) not null,   -- short name
  unique (CourseId, BranchName)
);
insert into tblBranches (CourseId, DepartmentId, BranchName, Branch) values
  (1, 1, 'Computer Science and Engineering', 'CSE'), (1, 2, 'Electronics and Communication', 'ECE'), (2, 3, 'Master of Business Administration', 'MBA');

create table tblStudents (
  StudentId int not null auto_increment primary key,
  RollNo varchar(20) not null unique,
  StudentName varchar(100) not null,
  CourseId int not null,
  BranchId int not null,
  Batch int not null,             -- year of joining
  SeatTypeId int not null,
  AdmissionType char(1) not null default 'R',
  Section int not null default 1
);
insert into tblStudents (RollNo, StudentName, CourseId, BranchId, Batch, SeatTypeId) values
  ('24CSE001', 'A. Reddy', 1, 1, 2024, 1), ('24CSE002', 'B. Sharma', 1, 1, 2024, 2), ('24ECE001', 'C. Naidu', 1, 2, 2024, 1);

create table tblRevenueHeads (
  RevenueId int not null auto_increment primary key,
  RevenueName varchar(100) not null unique
);
insert into tblRevenueHeads (RevenueId, RevenueName) values (10, 'Tuition Fee'), (7, 'Special Fee'), (3, 'Bus Fee');
