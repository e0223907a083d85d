/*
 * Reads and writes the studentdb, teacherdb and nontechdb tables of a Jet database file through
 * one OleDb connection held by the instance. Each method opens that connection and closes it in a
 * finally block. Because the class inherits the record properties, SetValuetoStudentBL loads one
 * student's row into them and SaveAll inserts their current values as a new row, so a caller loads
 * or sets properties before saving. The grid methods return DataTables, and every database failure
 * is rethrown as an Exception with the original kept as InnerException.
 */
using System;
using System.Data.OleDb;
using System.Data;
using StudentTrackingSystem.BusinessLayer;
namespace StudentTrackingSystem.DataAccessLayer
{
    class DataLayer:BLclass
    {
        /// <summary>
        /// The Data Source has no directory, so the .mdb file is looked up relative to the
        /// process's current working directory.
        /// </summary>
        OleDbConnection connection = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0;Data Source=BMSdb.mdb;");
        /// <summary>
        /// Every method uses the single connection field and replaces these fields on each call.
        /// Opening the connection while another call still has it open throws, so calls on one
        /// instance have to run one after another.
        /// </summary>
        OleDbCommand cmd;
        OleDbDataAdapter adapter;
        OleDbDataReader reader;

        public DataTable LoadStudentGrid()
        {
            DataSet StudentSet = new DataSet();
            try
            {
                // Open sits inside try so that a failed open is also wrapped. The finally block
                // then calls Close, which does nothing on a connection that never opened.
                connection.Open();
                cmd = new OleDbCommand("Select Firstname from studentdb", connection);

                adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(StudentSet);
                // DataColumnCollection looks names up case-insensitively, so "Firstname" also
                // matches a column returned as "FirstName". The new name is only a display label.
                StudentSet.Tables[0].Columns["Firstname"].ColumnName = "Student's Name";
                StudentSet.Tables[0].TableName = "Students";
                return StudentSet.Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
                if (StudentSet != null)
                {
                    StudentSet.Dispose();
                }
            }
        }
        public DataTable LoadAllStudentGrid()
        {
            DataSet StudentEditSet = new DataSet();
            try
            {
                connection.Open();
                // Every column comes back under its stored name, and the table keeps the default
                // name that Fill gives it, unlike the renamed single-column grids.
                cmd = new OleDbCommand("Select * from studentdb", connection);
                adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(StudentEditSet);
              
                return StudentEditSet.Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
                if (StudentEditSet != null)
                {
                    StudentEditSet.Dispose();
                }
            }
        }
        /// <summary>
        /// This follows the same steps as LoadStudentGrid, with teacherdb as the source and its own
        /// display column and table names.
        /// </summary>
        public DataTable LoadTeacherGrid()
        {
            DataSet TeacherSet = new DataSet();
            try
            {
                connection.Open();
                cmd = new OleDbCommand("Select Firstname from teacherdb", connection);

                adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(TeacherSet);
                TeacherSet.Tables[0].Columns["Firstname"].ColumnName = "Teacher's Name";
                TeacherSet.Tables[0].TableName = "Teacher";
                return TeacherSet.Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
                if (TeacherSet != null)
                {
                    TeacherSet.Dispose();
                }
            }
        }
        public DataTable LoadNonTechGrid()
        {
            DataSet NonTechSet = new DataSet();
            try
            {
                connection.Open();
                cmd = new OleDbCommand("Select Firstname from nontechdb", connection);

                adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(NonTechSet);
                NonTechSet.Tables[0].Columns["Firstname"].ColumnName = "NonTech's Name";
                NonTechSet.Tables[0].TableName = "NonTech";
                return NonTechSet.Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
                if (NonTechSet != null)
                {
                    NonTechSet.Dispose();
                }
            }
        }
        // Laod Current Student**************************************
        public void SetValuetoStudentBL(string firstName)
        {
            try
            {
                connection.Open();
                // The ? placeholder is positional: OleDb ignores the parameter name and binds
                // values in the order they are added.
                cmd = new OleDbCommand("SELECT studentdb.FirstName, studentdb.Initial, studentdb.LastName,studentdb.BirthDay,studentdb.Person,studentdb.ContactNumber, studentdb.Address, studentdb.Sex,studentdb.Stream , studentdb.Mathematics ,studentdb.Physics, studentdb.Chemistry ,studentdb.Biology , studentdb.Batch, studentdb.EmailID , studentdb.RollNumber,studentdb.Photo FROM studentdb WHERE FirstName=?", connection);
                // A null name is sent as an empty string, which matches only rows whose FirstName
                // is empty.
                cmd.Parameters.AddWithValue("@FirstName", firstName ?? string.Empty);
                reader = cmd.ExecuteReader();
                // Only the first matching row is read, so when several students share a first name
                // the rest are ignored. When none match, the properties keep whatever values they
                // already held.
                if (reader != null && reader.Read())
                {
                    // Set Values to Business Layer From Current Student*******
                    FirstName = Convert.ToString(reader["Firstname"]);
                    // Convert.ToString turns a database null into an empty string, which the
                    // setter then replaces with its default. For example, a null sex column leaves
                    // Sex as "Male".
                    MiddleInitial = Convert.ToString(reader["Initial"]);
                    // When no exact match exists, the reader falls back to a case-insensitive name
                    // match, so "Lastname" finds the selected LastName column.
                    LastName = Convert.ToString(reader["Lastname"]);
                    BirthDay = Convert.ToString(reader["birthday"]);
                    Person = Convert.ToString(reader["Person"]);
                    ContactNumber = Convert.ToString(reader["contactNumber"]);
                    Address = Convert.ToString(reader["Address"]);
                    Sex = Convert.ToString(reader["sex"]);
                    Stream = Convert.ToString(reader["stream"]);
                    Mathematics = Convert.ToString(reader["Mathematics"]);
                    Physics = Convert.ToString(reader["Physics"]);
                    Chemistry = Convert.ToString(reader["Chemistry"]);
                    Biology = Convert.ToString(reader["Biology"]);
                    Batch = Convert.ToString(reader["Batch"]);
                    EmailID = Convert.ToString(reader["EmailID"]);
                    RollNumber = Convert.ToString(reader["RollNumber"]);
                    Photo = Convert.ToString(reader["Photo"]);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }
        public void SaveAll()
        {
            try
            {
                connection.Open();
                // The seventeen ? markers are filled in the order of the AddWithValue calls below,
                // so a new column must go at the same position in both the column list and the
                // calls.
                cmd = new OleDbCommand("INSERT INTO studentdb (FirstName,Initial,  LastName,BirthDay,Person,ContactNumber,  Address, Sex,Stream ,  Mathematics ,Physics, Chemistry ,Biology , Batch, EmailID ,   RollNumber ,  Photo ) VALUES ( ?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", connection);
                // The ?? guards cover properties never set on this instance, whose fields are
                // still null. Once set, a property is never null or empty because of its setter.
                cmd.Parameters.AddWithValue("@FirstName", FirstName ?? string.Empty);
                cmd.Parameters.AddWithValue("@Initial", MiddleInitial ?? string.Empty);
                cmd.Parameters.AddWithValue("@LastName", LastName ?? string.Empty);
                cmd.Parameters.AddWithValue("@BirthDay", BirthDay ?? string.Empty);
                cmd.Parameters.AddWithValue("@Person", Person ?? string.Empty);
                cmd.Parameters.AddWithValue("@ContactNumber", ContactNumber ?? string.Empty);
                cmd.Parameters.AddWithValue("@Address", Address ?? string.Empty);
                cmd.Parameters.AddWithValue("@Sex", Sex ?? string.Empty);
                cmd.Parameters.AddWithValue("@Stream", Stream ?? string.Empty);
                cmd.Parameters.AddWithValue("@Mathematics", Mathematics ?? string.Empty);
                cmd.Parameters.AddWithValue("@Physics", Physics ?? string.Empty);
                cmd.Parameters.AddWithValue("@Chemistry", Chemistry ?? string.Empty);
                cmd.Parameters.AddWithValue("@Biology", Biology ?? string.Empty);
                cmd.Parameters.AddWithValue("@Batch", Batch ?? string.Empty);
                cmd.Parameters.AddWithValue("@EmailID", EmailID ?? string.Empty);
                cmd.Parameters.AddWithValue("@RollNumber", RollNumber ?? string.Empty);
                cmd.Parameters.AddWithValue("@Photo", Photo ?? string.Empty);
                // Each call inserts a new row from the current property values, so calling it
                // twice writes the same values twice unless the table itself rejects the row.
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
            }
        }

        public void DeleteValue(string firstName)
        {
            try
            {
                // An empty name skips the delete and leaves the connection unopened. A null name
                // passes this check and is then bound as an empty string.
                if (firstName != String.Empty)
                {
                    connection.Open();
                    // Every row whose FirstName equals the argument is removed, so all students
                    // sharing that first name are deleted together.
                    cmd = new OleDbCommand("DELETE FROM studentdb WHERE FirstName=?", connection);
                    cmd.Parameters.AddWithValue("@FirstName", firstName ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Problem in database connection", e);
            }
            finally
            {
                connection.Close();
            }

        }

 // End of Database Class
    }

}
