-- Complaints and suggestions (posted by employees 'E' or students 'S'), the academic calendar, resource types.
create table tblComplaints (
  ComplaintId int not null auto_increment primary key,
  PostedBy char(1) not null,      -- E: employee, S: student
  PostedById int not null,        -- EmployeeId or StudentId
  PostedOn datetime not null,
  StrDescription varchar(1000) not null
);
create table tblSuggestions like tblComplaints;
insert into tblComplaints (PostedBy, PostedById, PostedOn, StrDescription) values
  ('E', 2, '2025-07-10 10:30', 'Projector in room 204 does not work'), ('S', 1, '2025-07-11 12:00', 'Drinking water in block B');
insert into tblSuggestions (PostedBy, PostedById, PostedOn, StrDescription) values
  ('E', 3, '2025-07-12 09:00', 'Add a second lab session for ECE'), ('S', 3, '2025-07-12 15:45', 'Extend library hours');

create table tblAcademicCalender (
  CalenderId int not null auto_increment primary key,
  CourseId int not null,
  SemesterId int not null,
  Batch int not null,
  AcademicYear int not null,      -- the year the academic year starts
  InstructionDescription varchar(200) not null,
  StartDate date not null,
  EndDate date not null
);
insert into tblAcademicCalender (CourseId, SemesterId, Batch, AcademicYear, InstructionDescription, StartDate, EndDate) values
  (1, 1, 2025, 2025, 'Commencement of class work', '2025-08-18', '2025-08-18'),
  (1, 1, 2025, 2025, 'I Mid examinations', '2025-10-06', '2025-10-11'),
  (1, 3, 2024, 2025, 'Commencement of class work', '2025-07-07', '2025-07-07'),
  (2, 9, 2025, 2025, 'Induction programme', '2025-08-04', '2025-08-09'),
  (1, 1, 2024, 2024, 'Commencement of class work', '2024-08-19', '2024-08-19');

create table tblResourceTypes (
  ResourceTypeId int not null auto_increment primary key,
  ResourceType varchar(100) not null unique
);
insert into tblResourceTypes (ResourceType) values ('Projector'), ('Computer Lab'), ('Seminar Hall');
