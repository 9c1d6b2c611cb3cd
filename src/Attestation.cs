using System;
using System.Data;

namespace patternsKursach
{
    /// <summary>
    /// One row of the attestation table: an attestation of the student studId.
    /// </summary>
    class Attestation
    {
        public int id;
        public int studId;
        public string name;

        public Attestation(DataRow row)
        {
            id = Convert.ToInt32(row["id"]);
            studId = Convert.ToInt32(row["stud_id"]);
            name = row["name"] as string;
        }
    }
}
