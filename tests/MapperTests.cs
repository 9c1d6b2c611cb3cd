/*
 * Checks both mappers and the adapter against a real SQLite file. xUnit builds a new instance for
 * each test, so the constructor gives every test its own temporary file with the schema applied,
 * and Dispose deletes it. Ids therefore start from 1 in every test, which the expected values rely
 * on. checkChildren runs the same add, edit and list sequence for each of the five child tables,
 * taking each mapper's methods as delegates and a selector that turns rows into (owner, id, name)
 * tuples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using patternsKursach.adapter;
using patternsKursach.dataMapper;
using Xunit;

namespace patternsKursach.tests
{
    /// <summary>
    /// Each test runs on a fresh SQLite file made from schema.sql.
    /// </summary>
    public class MapperTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, which SQLite opens as a new empty database.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        private readonly StorageAdapter adapter;
        private readonly StudentMapper students;
        private readonly TeacherMapper teachers;

        public MapperTests()
        {
            // Pooling is off so each closed connection releases the file before Dispose deletes
            // it.
            adapter = new StorageAdapter("Data Source=" + file + ";Pooling=False");
            adapter.AddUpdateExecute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            students = new StudentMapper(adapter);
            teachers = new TeacherMapper(adapter);
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// An edit changes only that row's name; each owner lists only its own rows.
        /// </summary>
        private static void checkChildren<T>(Action<List<object>> add, Action<Dictionary<string, object>, int> edit,
            Func<int, List<T>> list, Func<T, (int, int, string)> fields)
        {
            // Owners 1, 2, 1 give rows with ids 1, 2, 3; owner ids are plain numbers here, as no
            // student or teacher rows are added.
            add(new List<object> { 1, "first" });
            add(new List<object> { 2, "other" });
            add(new List<object> { 1, "second" });
            edit(new Dictionary<string, object> { ["name"] = "edited" }, 1);
            // Owner 1 keeps rows 1 and 3, in id order, with only row 1 renamed; owner 3 has no
            // rows, so its list is empty.
            Assert.Equal(new[] { (1, 1, "edited"), (1, 3, "second") }, list(1).Select(fields));
            Assert.Equal(new[] { (2, 2, "other") }, list(2).Select(fields));
            Assert.Empty(list(3));
        }

        [Fact]
        public void studentsAreAddedEditedFoundAndListed()
        {
            // The quote and DROP TABLE text are stored literally as values; the empty work list
            // read afterwards shows the work table still exists.
            const string sqlText = "x'; DROP TABLE work; --";
            students.addStudent(new List<object> { "O'Brien" });
            students.addStudent(new List<object> { "Sidorov" });
            students.editStudent(new Dictionary<string, object> { ["name"] = sqlText }, 2);
            Assert.Equal("O'Brien", students.findStudentById(1).name);
            Assert.Equal(new[] { (1, "O'Brien"), (2, sqlText) }, students.findAll().Select(s => (s.id, s.name)));
            Assert.Empty(students.findAllWorkStudent(2));
        }

        [Fact]
        public void worksAreAddedEditedFoundAndListedByStudent()
        {
            checkChildren(students.addWork, students.editWork, students.findAllWorkStudent, w => (w.studId, w.id, w.name));
            Assert.Equal("second", students.findByWorkId(3).name);
        }

        [Fact]
        public void attestationsAreAddedEditedAndListedByStudent()
        {
            checkChildren(students.addAttestation, students.editAttestation, students.findAllAttestation, a => (a.studId, a.id, a.name));
        }

        [Fact]
        public void progressIsAddedEditedAndListedByStudent()
        {
            checkChildren(students.addProgress, students.editProgress, students.findAllProgres, p => (p.studId, p.id, p.name));
        }

        [Fact]
        public void deleteRemovesOnlyThatRowOfTheNamedTable()
        {
            foreach (var name in new[] { "a", "b" })
            {
                students.addStudent(new List<object> { name });
                students.addWork(new List<object> { 1, name });
                students.addAttestation(new List<object> { 1, name });
                students.addProgress(new List<object> { 1, name });
            }
            // Every table got ids 1 and 2, with all children belonging to student 1; deleting
            // student 1 leaves its children, so each child list below still reads owner 1.
            students.delete(StudentMapper.studetTable, 1);
            students.delete(StudentMapper.workTable, 1);
            students.delete(StudentMapper.attestTable, 2);
            students.delete(StudentMapper.progressTable, 1);
            Assert.Equal(new[] { 2 }, students.findAll().Select(s => s.id));
            Assert.Equal(new[] { 2 }, students.findAllWorkStudent(1).Select(w => w.id));
            Assert.Equal(new[] { 1 }, students.findAllAttestation(1).Select(a => a.id));
            Assert.Equal(new[] { 2 }, students.findAllProgres(1).Select(p => p.id));
        }

        [Fact]
        public void teachersAreAddedEditedFoundAndListed()
        {
            teachers.addTeacher(new List<object> { "Ivanova" });
            teachers.addTeacher(new List<object> { "Orlov" });
            // Only teacher 1 is edited; teacher 2 keeps its name.
            teachers.editTeacher(new Dictionary<string, object> { ["name"] = "Ivanov" }, 1);
            Assert.Equal("Orlov", teachers.findTeacherById(2).name);
            Assert.Equal(new[] { (1, "Ivanov"), (2, "Orlov") }, teachers.findAll().Select(t => (t.id, t.name)));
        }

        [Fact]
        public void publishesAreAddedEditedAndListedByTeacher()
        {
            checkChildren(teachers.addPublish, teachers.editPublish, teachers.findAllPublishTeacher, p => (p.teachId, p.id, p.name));
        }

        [Fact]
        public void metodichkasAreAddedEditedAndListedByTeacher()
        {
            checkChildren(teachers.addMetodichka, teachers.editMetodichka, teachers.findAllMetodichkaTeacher, m => (m.teachId, m.id, m.name));
        }

        [Fact]
        public void rawSqlRunsAsGiven()
        {
            // Both statements in the one string are run, so two teachers are added; ORDER BY name
            // puts Belova first.
            adapter.AddUpdateExecute("INSERT INTO teacher (name) VALUES ('Orlova'); INSERT INTO teacher (name) VALUES ('Belova');");
            var rows = adapter.sqlExecute("SELECT name FROM teacher WHERE name LIKE '%ova' ORDER BY name");
            Assert.Equal(new[] { "Belova", "Orlova" }, rows.Select(r => (string)r["name"]));
        }
    }
}
