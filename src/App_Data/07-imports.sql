-- Locations (a tree: countries, states, districts, towns) and the advance fees of the committed fees import.
create table tblLocations (
  LocationId int not null auto_increment primary key,
  LocationName varchar(100) not null,
  LocationType char(1) not null,          -- C country, S state, D district, T town
  ParentId int not null default 0,
  unique (LocationType, ParentId, LocationName)
);
insert into tblLocations (LocationName, LocationType, ParentId) values ('India', 'C', 0);
insert into tblLocations (LocationName, LocationType, ParentId) values ('Andhra Pradesh', 'S', 1), ('Telangana', 'S', 1);

create table tblAdvanceFees (
  AdvanceFeeId int not null auto_increment primary key,
  StudentId int not null,
  InYearId int not null,                  -- the year the advance was paid in
  RevenueId int not null,
  Amount double not null,
  unique (StudentId, InYearId, RevenueId)
);
