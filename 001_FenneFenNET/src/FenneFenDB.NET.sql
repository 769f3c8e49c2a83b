-- Schema des FenneFen.NET-Speichers (SQLite); der Build legt daraus FenneFenDB.NET.store an.
CREATE TABLE Employees (
	EmployeeID INTEGER PRIMARY KEY AUTOINCREMENT,
	Employee TEXT
);
CREATE TABLE FulfilmentPlaces (
	FulfilmentPlaceID INTEGER PRIMARY KEY AUTOINCREMENT,
	FulfilmentPlaceName TEXT
);
CREATE TABLE Projects (
	ProjectID INTEGER PRIMARY KEY AUTOINCREMENT,
	ProjectName TEXT,
	DLA TEXT,
	ProjectDescription TEXT,
	ProjectVisible BOOLEAN
);
CREATE TABLE WorkTypes (
	WorkTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
	WorkTypeName TEXT,
	Description TEXT,
	WorkTypeVisible BOOLEAN
);
CREATE TABLE Entries (
	EntryID INTEGER PRIMARY KEY AUTOINCREMENT,
	EntryDate DATE,
	WorkTypeID INTEGER,
	WorkBegin TEXT,
	WorkEnd TEXT,
	Break TEXT,
	Description TEXT,
	Notes TEXT,
	EmployeeID INTEGER,
	Vacation INTEGER,
	FulfilmentPlaceID INTEGER,
	ProjectID INTEGER,
	Expenses BOOLEAN,
	Hotel INTEGER,
	RegisterAsOvertime BOOLEAN,
	Hours DOUBLE,
	Country TEXT
);
CREATE TABLE Vacation (
	VacationID INTEGER PRIMARY KEY AUTOINCREMENT,
	[Year] INTEGER,
	[Days] DOUBLE,
	EmployeeID INTEGER
);
CREATE TABLE Holidays (
	HolidayID INTEGER PRIMARY KEY AUTOINCREMENT,
	HolidayDate TEXT,
	HolidayDesc TEXT
);
CREATE TABLE OvertimesTaken (
	OvertimeID INTEGER PRIMARY KEY AUTOINCREMENT,
	OvertimeDate DATE,
	OvertimeReason TEXT,
	OvertimeHours DOUBLE,
	EmployeeID INTEGER
);
CREATE TABLE OvertimesPerYear (
	OvertimeYear INTEGER,
	OvertimeHours DOUBLE,
	EmployeeID INTEGER
);

INSERT INTO Employees (EmployeeID, Employee) VALUES (1, 'Mitarbeiter');
INSERT INTO FulfilmentPlaces (FulfilmentPlaceID, FulfilmentPlaceName) VALUES (1, 'Inhaus');
INSERT INTO FulfilmentPlaces (FulfilmentPlaceID, FulfilmentPlaceName) VALUES (3, 'Kunde Vor-Ort');
-- Arbeitstyp und Projekt für Urlaubseinträge (WorkTypeIDforVacation, ProjectIDforVacation)
INSERT INTO WorkTypes (WorkTypeID, WorkTypeName, Description, WorkTypeVisible) VALUES (1, 'Urlaub', 'Urlaubseinträge', 1);
INSERT INTO Projects (ProjectID, ProjectName, DLA, ProjectDescription, ProjectVisible) VALUES (1, 'Urlaub', '', 'Urlaubseinträge', 1);
