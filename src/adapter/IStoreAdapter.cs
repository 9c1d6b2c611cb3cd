/*
 * Declares row access by table name and integer id: single and full reads, reads filtered by a key
 * column, inserts, edits, deletes and raw SQL.
 */
using System.Data;
using System.Collections.Generic;

namespace patternsKursach.adapter
{
    interface IStoreAdapter
    {
        DataRow findId(int id, string table);
        DataRow[] findAll(string table);
        DataRow[] findSideKick(string table, string vKey, int id);
        void edit(string table, Dictionary<string, object> colums, int id);
        void add(string table, List<object> colums);
        void delete(string table, int id);
        DataRow[] sqlExecute(string sql);
        void AddUpdateExecute(string sql);
    }
}
