-- The sample project's table; make the database with: sqlite3 sample/project.db < sample/project.sql
DROP TABLE IF EXISTS People;
CREATE TABLE People (
    PersonId TEXT PRIMARY KEY,
    FirstName TEXT,
    LastName TEXT,
    BirthDate DATE,
    Salary DECIMAL,
    Photo TEXT,
    Ext TEXT,
    ExportDate TEXT
);
INSERT INTO People (PersonId, FirstName, LastName, BirthDate, Salary, Photo) VALUES ('P001', 'John', 'Doe', '1980-05-17', 1500.5, 'p001.png');
INSERT INTO People (PersonId, FirstName, LastName, BirthDate, Salary, Photo) VALUES ('P002', 'Jane', 'Roe', '1975-11-02', 2100, 'p002.png');
INSERT INTO People (PersonId, FirstName, LastName, BirthDate, Salary, Photo) VALUES ('P003', 'Dana', NULL, '1990-01-30', 1800.25, 'p003.png');
INSERT INTO People (PersonId, FirstName, LastName, BirthDate, Salary, Photo) VALUES ('P004', 'Omer', 'Levi', '1968-07-09', 2500, 'p004.png');
