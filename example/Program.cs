/*
 * Builds a database file from schema.sql, then drives both mappers through one shared
 * StorageAdapter. It adds a teacher and a student, attaches child rows to each by owner id, prints
 * every owner with its children, and finally counts works with raw SQL. The adapter opens a new
 * connection per call, so the mappers and the direct query see each other's writes at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using patternsKursach.adapter;
using patternsKursach.dataMapper;

namespace patternsKursach.example
{
    /// <summary>
    /// Makes the tables, joins the adapter to both mappers, stores records and reads
    /// them back.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The first argument, if given, names the SQLite file; otherwise kursach.db in the
            // working directory is used.
            string file = args.Length > 0 ? args[0] : "kursach.db";
            var adapter = new StorageAdapter("Data Source=" + file);
            adapter.AddUpdateExecute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            var teachers = new TeacherMapper(adapter);
            var students = new StudentMapper(adapter);

            teachers.addTeacher(new List<object> { "Ivanova" });
            // The id of the last row findAll returns is taken as the new teacher's id, and each
            // child list below starts with that owner id followed by the name.
            int teacherId = teachers.findAll()[^1].id;
            teachers.addPublish(new List<object> { teacherId, "Data mappers in C#" });
            teachers.addMetodichka(new List<object> { teacherId, "SQLite lab manual" });

            students.addStudent(new List<object> { "Petrov" });
            int studentId = students.findAll()[^1].id;
            students.addWork(new List<object> { studentId, "Course project" });
            students.addAttestation(new List<object> { studentId, "Exam: 5" });
            students.addProgress(new List<object> { studentId, "Olympiad winner" });

            foreach (var t in teachers.findAll())
            {
                Console.WriteLine($"teacher {t.id}: {t.name}");
                teachers.findAllPublishTeacher(t.id).ForEach(p => Console.WriteLine($"  publish {p.id} of {p.teachId}: {p.name}"));
                teachers.findAllMetodichkaTeacher(t.id).ForEach(m => Console.WriteLine($"  metodichka {m.id} of {m.teachId}: {m.name}"));
            }
            foreach (var s in students.findAll())
            {
                Console.WriteLine($"student {s.id}: {s.name}");
                students.findAllWorkStudent(s.id).ForEach(w => Console.WriteLine($"  work {w.id} of {w.studId}: {w.name}"));
                students.findAllAttestation(s.id).ForEach(a => Console.WriteLine($"  attestation {a.id} of {a.studId}: {a.name}"));
                students.findAllProgres(s.id).ForEach(p => Console.WriteLine($"  progress {p.id} of {p.studId}: {p.name}"));
            }
            // The COUNT is aliased works so the first returned row can be read by that column
            // name.
            var rows = adapter.sqlExecute("SELECT COUNT(*) AS works FROM work");
            Console.WriteLine($"sqlExecute: {rows[0]["works"]} works stored");
        }
    }
}
