/*
 * Checks DataLayer against a real SQLite database. Each test runs in a fresh temporary working
 * directory, where DataLayer's file BMSdb.mdb is created on first use, and the directory is
 * removed afterwards. Students are built by reflection over BLclass's properties and saved with
 * SaveAll. They are then read back through the grid loaders or compared value by value. Rows for
 * teachers and non-teaching staff are written straight to the file with SQLite. Parallel runs are
 * turned off because the working directory belongs to the whole process.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using StudentTrackingSystem.BusinessLayer;
using StudentTrackingSystem.DataAccessLayer;
using Xunit;

// Each test runs in a working directory of its own, where the database is made anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StudentTrackingSystem.Tests
{
    public class DataLayerTests : IDisposable
    {
        // The BLclass properties in the order of SaveAll's columns.
        static readonly string[] Properties = { "FirstName", "MiddleInitial", "LastName", "BirthDay", "Person", "ContactNumber", "Address", "Sex", "Stream", "Mathematics", "Physics", "Chemistry", "Biology", "Batch", "EmailID", "RollNumber", "Photo" };
        readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Each instance, and so each test, gets its own random directory under the temp path.
        /// </summary>
        readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public DataLayerTests()
        {
            Directory.CreateDirectory(directory);
            // DataLayer and Insert both open BMSdb.mdb by a relative name, so switching the
            // working directory gives each test an empty database.
            Environment.CurrentDirectory = directory;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(directory, true);
        }

        // Sets every property but FirstName to "<property> of <firstName>", or to others where given.
        static DataLayer Student(string firstName, string others = null)
        {
            DataLayer student = new DataLayer();
            foreach (string name in Properties)
            {
                // With Student("Ann"), LastName becomes "LastName of Ann". With Student("", ""),
                // every property gets the empty string, so each setter falls back to its default.
                Set(student, name, name == "FirstName" ? firstName : others ?? name + " of " + firstName);
            }
            return student;
        }

        static void Set(BLclass student, string property, string value)
        {
            // DataLayer objects are passed here as BLclass, and the property's setter runs just as
            // a direct assignment would.
            typeof(BLclass).GetProperty(property).SetValue(student, value);
        }

        // The student's 17 values, in the order of SaveAll's columns.
        static string[] Values(BLclass student)
        {
            // Reading in Properties' order lets the result be compared with a loaded row's
            // ItemArray, whose columns follow SaveAll's order.
            return Properties.Select(p => (string)typeof(BLclass).GetProperty(p).GetValue(student)).ToArray();
        }

        static string[] Names(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (string)row[0]).ToArray();
        }

        static void Insert(string table, string firstName)
        {
            // Opens the file DataLayer uses but goes around it, so the table must already exist.
            // Callers therefore run a DataLayer load first, which creates the file with its
            // tables.
            using (SqliteConnection connection = new SqliteConnection("Data Source=BMSdb.mdb"))
            using (SqliteCommand command = new SqliteCommand("INSERT INTO " + table + " (Firstname) VALUES (?)", connection))
            {
                connection.Open();
                // The parameter's name is only a label; the value binds to the single ?
                // placeholder by position.
                command.Parameters.AddWithValue("@Firstname", firstName);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void StudentGridListsFirstNamesUnderReadableHeader()
        {
            Student("Ann").SaveAll();
            Student("Bob").SaveAll();

            DataTable students = new DataLayer().LoadStudentGrid();

            Assert.Equal("Students", students.TableName);
            Assert.Equal(new[] { "Student's Name" }, students.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "Ann", "Bob" }, Names(students));
        }

        [Fact]
        public void AllStudentGridGivesEveryColumnAsStored()
        {
            Student("Ann").SaveAll();

            DataTable students = new DataLayer().LoadAllStudentGrid();

            Assert.Equal(new[] { "FirstName", "Initial", "LastName", "BirthDay", "Person", "ContactNumber", "Address", "Sex", "Stream", "Mathematics", "Physics", "Chemistry", "Biology", "Batch", "EmailID", "RollNumber", "Photo" },
                students.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(Values(Student("Ann")), students.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void TeacherGridListsTeachers()
        {
            DataLayer data = new DataLayer();
            // Besides checking an empty start, this load creates the database so that Insert finds
            // teacherdb.
            Assert.Empty(data.LoadTeacherGrid().Rows);
            Insert("teacherdb", "Carol");

            DataTable teachers = data.LoadTeacherGrid();

            Assert.Equal("Teacher", teachers.TableName);
            Assert.Equal("Teacher's Name", teachers.Columns[0].ColumnName);
            Assert.Equal(new[] { "Carol" }, Names(teachers));
        }

        [Fact]
        public void NonTechGridListsNonTeachingStaff()
        {
            DataLayer data = new DataLayer();
            Assert.Empty(data.LoadNonTechGrid().Rows);
            Insert("nontechdb", "Dave");

            DataTable staff = data.LoadNonTechGrid();

            Assert.Equal("NonTech", staff.TableName);
            Assert.Equal("NonTech's Name", staff.Columns[0].ColumnName);
            Assert.Equal(new[] { "Dave" }, Names(staff));
        }

        [Fact]
        public void LoadFillsEveryPropertyFromTheStudentOfThatName()
        {
            Student("Ann").SaveAll();
            Student("Bob").SaveAll();

            DataLayer loaded = new DataLayer();
            loaded.SetValuetoStudentBL("Bob");

            Assert.Equal(Values(Student("Bob")), Values(loaded));
        }

        [Fact]
        public void SaveInsertsOneRowEachTime()
        {
            DataLayer student = Student("Ann");
            student.SaveAll();
            student.SaveAll();

            Assert.Equal(new[] { "Ann", "Ann" }, Names(new DataLayer().LoadStudentGrid()));
        }

        [Fact]
        public void DeleteRemovesEveryStudentOfThatName()
        {
            Student("Ann").SaveAll();
            Student("Bob").SaveAll();
            // Ann is saved twice, so the test shows every matching row goes, not just the first.
            Student("Ann").SaveAll();

            DataLayer data = new DataLayer();
            data.DeleteValue("Ann");

            Assert.Equal(new[] { "Bob" }, Names(data.LoadStudentGrid()));
        }

        [Fact]
        public void EmptyInputGetsEachSettersDefault()
        {
            DataLayer student = Student("", "");

            Assert.Equal(new[] { "N/a", "N/a", "N/a", "N/a", "N/a", "N/a", "N/a", "Male", "Medical", "N/a", "N/a", "N/a", "N/a", "Morning", "N/a", "Need To Decide", "No Photo Available" },
                Values(student));
        }

        [Fact]
        public void DeleteWithEmptyNameDeletesNothing()
        {
            DataLayer data = new DataLayer();
            // This load only creates the database, so that Insert can write a row whose first name
            // is empty.
            data.LoadStudentGrid();
            Insert("studentdb", "");

            data.DeleteValue("");

            // An empty name deletes no row, not even the one stored with an empty first name.
            Assert.Equal(new[] { "" }, Names(data.LoadStudentGrid()));
        }

        [Fact]
        public void LoadWithNoMatchKeepsTheValuesHeld()
        {
            Student("Ann").SaveAll();
            DataLayer data = Student("Bob");

            // No student is named Nobody, so every value Student("Bob") set must survive the
            // failed lookup.
            data.SetValuetoStudentBL("Nobody");

            Assert.Equal(Values(Student("Bob")), Values(data));
        }

        [Fact]
        public void DatabaseFailureSurfacesAsConnectionProblemWithTheCause()
        {
            // Because the file already exists, it is opened as is with no tables written into it,
            // and SQLite fails on text that is not a database.
            File.WriteAllText("BMSdb.mdb", "not a database");

            // Assert.Throws matches the exact type, so DataLayer must throw a plain Exception that
            // wraps SQLite's error.
            Exception failure = Assert.Throws<Exception>(() => new DataLayer().LoadStudentGrid());

            Assert.Equal("Problem in database connection", failure.Message);
            Assert.IsType<SqliteException>(failure.InnerException);
        }
    }
}
