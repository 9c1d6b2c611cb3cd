using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the work table: a work of the student studId.
    /// </summary>
    class Work
    {
        public int id;
        public int studId;
        public string name;

        public Work(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            studId = Convert.ToInt32(row["stud_id"]);
            name = row["name"] as string;
        }
    }
}
