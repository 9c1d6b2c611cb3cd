using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the metodichka table: a methodical manual of the teacher teachId.
    /// </summary>
    class Metodichka
    {
        public int id;
        public int teachId;
        public string name;

        public Metodichka(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            teachId = Convert.ToInt32(row["teach_id"]);
            name = row["name"] as string;
        }
    }
}
