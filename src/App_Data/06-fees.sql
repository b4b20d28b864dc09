-- Fees: a batch's fee types (fee master), due dates per course, year and revenue head, fines for late
-- payment per revenue head, and the fees applied to each student.
create table tblFeeTypes (
  FeeTypeId int not null auto_increment primary key,
  CourseId int not null,
  Batch int not null,
  YearId int not null default 0,          -- 0: every year of the course
  SeatTypeId int not null default 0,      -- 0: every seat type
  RevenueId int not null,
  AdmissionType char(1) not null default 'A',  -- A all, D direct, L lateral
  Amount int not null,
  FinePerDay smallint not null default 0,
  PaybleBy char(1) not null default 'S',  -- S self, G government
  RAmount int not null default 0,         -- reimbursed by the government
  ParentId int null,
  unique (CourseId, Batch, YearId, SeatTypeId, RevenueId, AdmissionType)
);
insert into tblFeeTypes (CourseId, Batch, YearId, SeatTypeId, RevenueId, AdmissionType, Amount, FinePerDay, PaybleBy, RAmount) values
  (1, 2024, 0, 0, 10, 'A', 50000, 10, 'S', 0), (1, 2024, 0, 0, 7, 'A', 5000, 0, 'S', 0);

create table tblFeeDueDates (
  SemesterFeeId int not null auto_increment primary key,
  CourseId int not null,
  YearId int not null,
  FeeTypeId int not null,                 -- RevenueId
  DueDate date not null,
  unique (CourseId, YearId, FeeTypeId)
);

create table tblFeeFines (
  FeeFineId int not null auto_increment primary key,
  FeeTypeId int not null,                 -- RevenueId
  DueDays int not null,                   -- days after the due date
  FineAmount int not null
);

create table tblStudentFees (
  StudentFeeId int not null auto_increment primary key,
  StudentId int not null,
  YearId int not null,
  RevenueId int not null,
  FeeTypeId int null,
  Amount double not null default 0,
  ActualAmount double not null default 0,
  RAmount double not null default 0,
  AcadamicYear int null,
  DueDate date null,
  unique (StudentId, YearId, RevenueId)
);
