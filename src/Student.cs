using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the student table.
    /// </summary>
    class Student
    {
        public int id;
        public string name;

        public Student(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            name = row["name"] as string;
        }
    }
}
