-- College database: login and seat types. Loaded into ecapdb by the start command when empty.
create table tblUsers (
  UserCode varchar(20) not null primary key,
  Password varchar(100) not null,
  LevelId int not null
);
-- administrator, password "admin" (General.EncryptFromBase64String with KEY_PH_2)
insert into tblUsers (UserCode, Password, LevelId) values ('admin', '+OF3GSsUx2o=', 1);

create table tblSeatTypes (
  SeatTypeID int not null auto_increment primary key,
  SeatType varchar(100) not null unique,
  ShortName varchar(20) not null
);
insert into tblSeatTypes (SeatType, ShortName) values ('Convener', 'CONV'), ('Management', 'MGMT');
