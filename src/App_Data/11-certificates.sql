-- Course certificates in the database dbo (the given SQL says dbo.certificates): certificates, their criteria,
-- the areas (user scopes) they are assigned to.
create database dbo;
use dbo;
-- The scope tree: each assignment gives a user an area; its descendants are the areas under it.
create table track_user_scope_assignment (
  track_user_scope_assignment_uid bigint not null auto_increment primary key,
  parent_uid bigint null,
  usercode varchar(20) null,
  scope_name varchar(100) not null
);
insert into track_user_scope_assignment (parent_uid, usercode, scope_name) values
  (null, 'admin', 'College'), (1, null, 'Computer Science'), (1, null, 'Electronics');

create table certificates (
  CertUID bigint not null auto_increment primary key,
  CourseCert varchar(200) not null,
  location varchar(200) not null default ''
);
insert into certificates (CourseCert, location) values ('Python Programming', 'CSE Lab 1'), ('Embedded Systems', 'ECE Lab');

create table certificate_criteria (
  criteria_uid bigint not null auto_increment primary key,
  certuid bigint not null,
  criteria varchar(500) not null
);
insert into certificate_criteria (certuid, criteria) values (1, 'Attendance of at least 75%'), (1, 'Final test of at least 50%'), (2, 'Project demonstration');

create table certificate_scope_assignment (
  certuid bigint not null,
  track_user_scope_assignment_uid bigint not null,
  primary key (certuid, track_user_scope_assignment_uid)
);
insert into certificate_scope_assignment values (1, 2), (2, 3);
