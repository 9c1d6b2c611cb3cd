using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the teacher table.
    /// </summary>
    class Teacher
    {
        public int id;
        public string name;

        public Teacher(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            name = row["name"] as string;
        }
    }
}
