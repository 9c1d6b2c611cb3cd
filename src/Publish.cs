using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the publish table: a publication of the teacher teachId.
    /// </summary>
    class Publish
    {
        public int id;
        public int teachId;
        public string name;

        public Publish(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            teachId = Convert.ToInt32(row["teach_id"]);
            name = row["name"] as string;
        }
    }
}
