/*
 * Holds one person's record as seventeen string fields behind properties, and each setter replaces
 * an empty string with a fixed default. Once a property has been set, its value is never empty.
 * Getters return null until their property is set for the first time, because the fields start
 * unassigned. Types that inherit this class read and write these properties as their own state, so
 * the values stay on the instance between calls.
 */
namespace StudentTrackingSystem.BusinessLayer
{
    /// <summary>
    /// The class has no constructor of its own, so every field starts as null and every getter
    /// returns null until its setter has run once.
    /// </summary>
    class BLclass
    {
        // Declaration of Variables
        string firstName;
        string middleInitial;
        string lastName;
        string birthday;
        string person;
        string contactNumber;
        string address;
        string sex;
        string stream;
        string mathematics;
        string physics;
        string chemistry;
        string biology;
        string batch;
        string email;
        string rollNumber;
        string photo;
        //Declare Properties***************
        public string FirstName
        {
            get { return firstName; }
            set
            {
                // Only emptiness is tested. A single space has Length 1 and is stored unchanged,
                // while a null value throws NullReferenceException when Length is read.
                if (value.Length > 0)
                {
                    firstName = value;
                }
                else
                {
                    // Empty input becomes the marker "N/a". For example, an empty database column
                    // read as "" comes back from this getter as "N/a".
                    firstName = "N/a";
                }
            }
        }
        public string MiddleInitial
        {
            get { return middleInitial; }
            set
            {
                // This uses the same empty check as FirstName. A one-letter initial such as "K" is
                // kept, and "" is replaced by "N/a".
                if (value.Length > 0)
                {
                    middleInitial = value;
                }
                else
                {
                    middleInitial = "N/a";
                }
            }
        }
        public string LastName
        {
            get { return lastName; }
            set
            {
                if (value.Length > 0)
                {
                    lastName = value;
                }
                else
                {
                    lastName = "N/a";
                }
            }
        }
        public string BirthDay
        {
            get { return birthday; }
            set
            {
                // The value is kept as free text and nothing here checks that it is a date, so any
                // non-empty string is stored as given.
                if (value.Length > 0)
                {
                    birthday = value;
                }
                else
                {
                    birthday = "N/a";
                }
            }
        }
        
                
        public string Person
        {
            get { return person; }
            set
            {
                if (value.Length > 0)
                {
                    person = value;
                }
                else
                {
                    person = "N/a";
                }
            }
        }
        public string ContactNumber
        {
            get { return contactNumber; }
            set
            {
                // The number is held as a string and passed through untouched, so leading zeros or
                // a plus sign survive unchanged.
                if (value.Length > 0)
                {
                    contactNumber = value;
                }
                else
                {
                    contactNumber = "N/a";
                }
            }
        }
        public string Address
        {
            get { return address; }
            set
            {
                if (value.Length > 0)
                {
                    address = value;
                }
                else
                {
                    address = "N/a";
                }
            }
        }
        public string Sex
        {
            get { return sex; }
            set
            {
                if (value.Length > 0)
                {
                    sex = value;
                }
                else
                {
                    // Unlike most properties, an empty value here is replaced by "Male" rather
                    // than "N/a", so an empty choice is stored as that option.
                    sex = "Male";
                }
            }
        }
        public string Stream
        {
            get { return stream; }
            set
            {
                if (value.Length > 0)
                {
                    stream = value;
                }
                else
                {
                    // An empty stream is stored as "Medical", not as a marker of a missing value.
                    stream = "Medical";
                }
            }
        }
        public string Mathematics
        {
            get { return mathematics; }
            set
            {
                // Marks are held as text, and an empty mark becomes "N/a", so code reading this
                // value cannot assume it parses as a number.
                if (value.Length > 0)
                {
                    mathematics = value;
                }
                else
                {
                    mathematics = "N/a";
                }
            }
        }
        public string Physics
        {
            get { return physics; }
            set
            {
                if (value.Length > 0)
                {
                    physics = value;
                }
                else
                {
                    physics = "N/a";
                }
            }
        }
        public string Chemistry
        {
            get { return chemistry; }
            set
            {
                if (value.Length > 0)
                {
                    chemistry = value;
                }
                else
                {
                    chemistry = "N/a";
                }
            }
        }
        public string Biology
        {
            get { return biology; }
            set
            {
                if (value.Length > 0)
                {
                    biology = value;
                }
                else
                {
                    biology = "N/a";
                }
            }
        }
        public string Batch
        {
            get { return batch; }
            set
            {
                if (value.Length > 0)
                {
                    batch = value;
                }
                else
                {
                    // An empty batch is stored as "Morning".
                    batch = "Morning";
                }
            }
        }
        public string EmailID
        {
            get { return email; }
            set
            {
                if (value.Length > 0)
                {
                    email = value;
                }
                else
                {
                    email = "N/a";
                }
            }
        }
        public string RollNumber
        {
            get { return rollNumber; }
            set
            {
                if (value.Length > 0)
                {
                    rollNumber = value;
                }
                else
                {
                    // An empty roll number becomes the sentence "Need To Decide" rather than
                    // "N/a".
                    rollNumber = "Need To Decide";
                }
            }
        }

        public string Photo
        {
            get { return photo; }
            set
            {
                if (value.Length > 0)
                {
                    photo = value;
                }
                else
                {
                    // An empty value is replaced by the text "No Photo Available" rather than
                    // "N/a".
                    photo = "No Photo Available";
                }
            }
        }

    }
}
