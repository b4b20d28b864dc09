-- Subjects of a course, branch and semester with their grades; lab batches per semester and section.
create table tblSubjects (
  SubjectId int not null auto_increment primary key,
  CourseId int not null,
  BranchId int not null,
  SemesterId int not null,
  SubjectCode varchar(20) not null unique,
  ShortForm varchar(20) not null,
  SubjectName varchar(100) not null,
  Grade varchar(10) null
);
insert into tblSubjects (CourseId, BranchId, SemesterId, SubjectCode, ShortForm, SubjectName) values
  (1, 1, 1, 'MA101', 'M-I', 'Mathematics I'), (1, 1, 1, 'CS101', 'CP', 'Computer Programming'),
  (1, 2, 1, 'MA102', 'M-I', 'Mathematics I'), (1, 2, 1, 'EC101', 'BE', 'Basic Electronics');

create table tblLabBatches (
  BatchId int not null auto_increment primary key,
  CourseId int not null,
  BranchId int not null,
  SemesterId int not null,
  Section int not null,
  NoOfBatches int not null,
  unique (CourseId, BranchId, SemesterId, Section)
);
