using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the dostizh table: a progress record of the student studId.
    /// </summary>
    class Progress
    {
        public int id;
        public int studId;
        public string name;

        public Progress(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            studId = Convert.ToInt32(row["stud_id"]);
            name = row["name"] as string;
        }
    }
}
