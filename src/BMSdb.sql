-- Schema of BMSdb.mdb: stubs/OleDb.cs creates the database from it on first use.
CREATE TABLE studentdb (FirstName TEXT, Initial TEXT, LastName TEXT, BirthDay TEXT, Person TEXT, ContactNumber TEXT, Address TEXT, Sex TEXT, Stream TEXT, Mathematics TEXT, Physics TEXT, Chemistry TEXT, Biology TEXT, Batch TEXT, EmailID TEXT, RollNumber TEXT, Photo TEXT);
CREATE TABLE teacherdb (Firstname TEXT);
CREATE TABLE nontechdb (Firstname TEXT);
