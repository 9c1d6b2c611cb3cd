/*
 * Connects the storage adapter to the Student, Work, Attestation and Progress objects, so callers
 * never build table queries themselves. Every method forwards to the adapter with one of the table
 * names below. Finds wrap each returned row in the matching constructor, and per-student lookups
 * filter by the stud_id column.
 */
using System;
using System.Collections.Generic;
using patternsKursach.adapter;

namespace patternsKursach.dataMapper
{
    class StudentMapper
    {
        /// <summary>
        /// Set once by the constructor and never checked for null, so a null adapter fails only on
        /// the first call.
        /// </summary>
        private StorageAdapter adapter;

        public StudentMapper( StorageAdapter adapter)
        {
            this.adapter = adapter;
        }

        /// <summary>
        /// These are public and not readonly, so reassigning one redirects every later call;
        /// callers can also pass them to delete.
        /// </summary>
        public static string studetTable = "student";
        public static string workTable = "work";
        /// <summary>
        /// Foreign-key column that limits work, attestation and progress rows to a single student.
        /// </summary>
        public static string studId = "stud_id";
        public static string attestTable = "attestation";
        public static string progressTable = "dostizh";

        /// <summary>
        /// Values are forwarded unchanged and in the caller's order; nothing is validated here.
        /// </summary>
        public void addStudent(List<object> column)
        {
            adapter.add(studetTable, column);
        }
        /// <summary>
        /// Maps column names to new values for the row with this id.
        /// </summary>
        public void editStudent(Dictionary<string, object> columns, int id)
        {
            adapter.edit(studetTable, columns, id);
        }
        public Student findStudentById(int id)
        {
            // Whatever the adapter returns for an unknown id goes straight to the Student
            // constructor.
            var data = adapter.findId(id, studetTable);
            return new Student(data);
        }

        public List<Student> findAll()
        {
            
            // One Student per row, in adapter order; no rows gives an empty list, not null.
            var data = adapter.findAll(studetTable);
            List<Student> students = new List<Student>();
            foreach (var item in data)
            {
                students.Add(new Student(item));
            }
            return students;
        }

        public Work findByWorkId(int id)
        {
            var data = adapter.findId(id, workTable);
            return new Work(data);
        }

        /// <summary>
        /// The id here is a student id, not a work id.
        /// </summary>
        public List<Work> findAllWorkStudent(int id)
        {
            var data = adapter.findSideKick(workTable, studId, id);
            List<Work> works = new List<Work>();
            foreach (var item in data)
            {
                works.Add(new Work(item));
            }
            return works;
        }

        public void addWork(List<object> column)
        {
            adapter.add(workTable, column);
        }

        public void editWork(Dictionary<string, object> columns, int id)
        {
            adapter.edit(workTable, columns, id);
        }

        public List<Attestation> findAllAttestation(int id)
        {
            var data = adapter.findSideKick(attestTable, studId, id);
            List<Attestation> attestations = new List<Attestation>();
            foreach (var item in data)
            {
                attestations.Add(new Attestation(item));
            }
            return attestations;
        }

        public void addAttestation(List<object> column)
        {
            adapter.add(attestTable, column);
        }

        public void editAttestation(Dictionary<string, object> columns, int id)
        {
            adapter.edit(attestTable, columns, id);
        }

        public List<Progress> findAllProgres(int id)
        {
            var data = adapter.findSideKick(progressTable, studId, id);
            List<Progress> progresses = new List<Progress>();
            foreach (var item in data)
            {
                progresses.Add(new Progress(item));
            }
            return progresses;
        }

        public void addProgress(List<object> column)
        {
            adapter.add(progressTable, column);
        }

        public void editProgress(Dictionary<string, object> columns, int id)
        {
            adapter.edit(progressTable, columns, id);
        }

        /// <summary>
        /// Works on any table name, not only the four above.
        /// </summary>
        public void delete(string table, int id)
        {
            adapter.delete(table, id);
        }

    }
}
