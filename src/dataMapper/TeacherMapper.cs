/*
 * Maps the teacher, publication and metodichka tables to Teacher, Publish and Metodichka objects,
 * sending every read and write through the one storage adapter given to the constructor. Writes
 * pass the caller's column data to the adapter unchanged. Reads wrap each returned DataRow in a
 * domain object, keeping the adapter's row order.
 */
using System.Collections.Generic;
using patternsKursach.adapter;
using System.Data;

namespace patternsKursach.dataMapper
{
    class TeacherMapper
    {
        private const string teacherTable = "teacher";
        private const string publishTable = "publish";
        /// <summary>
        /// Column in the publish and metodichka tables that holds the owning teacher's id;
        /// findSideKick filters on it.
        /// </summary>
        private const string teachId = "teach_id";
        private const string metodTable = "metodichka";

        private StorageAdapter adapter;

        public TeacherMapper(StorageAdapter adapter)
        {
            this.adapter = adapter;
        }

        /// <summary>
        /// Values go to the adapter as an ordered list, so they must follow the teacher table's
        /// column order.
        /// </summary>
        public void addTeacher(List<object> column)
        {
            this.adapter.add(teacherTable, column);
        }

        /// <summary>
        /// Only the columns named in the map are passed, for the row with this id.
        /// </summary>
        public void editTeacher(Dictionary<string, object> columns, int id)
        {
            this.adapter.edit(teacherTable, columns, id);
        }

        public Teacher findTeacherById(int id)
        {
            DataRow result = this.adapter.findId(id, teacherTable);
            return new Teacher(result);
        }

        public List<Teacher> findAll()
        {
            // An empty array yields an empty list.
            DataRow[] result = this.adapter.findAll(teacherTable);
            List<Teacher> teachers = new List<Teacher>();
            foreach (DataRow teacher in result)
            {
                teachers.Add(new Teacher(teacher));
            }
            return teachers;
        }

        public void addPublish(List<object> column)
        {
            this.adapter.add(publishTable, column);
        }

        public void editPublish(Dictionary<string, object> columns, int id)
        {
            this.adapter.edit(publishTable, columns, id);
        }

        public List<Publish> findAllPublishTeacher(int id)
        {
            // Asks for publish rows whose teach_id column equals the given teacher id, not for a
            // publication's own id.
            DataRow[] result = this.adapter.findSideKick(publishTable, teachId, id);
            List<Publish> publishes = new List<Publish>();
            foreach (DataRow publish in result)
            {
                publishes.Add(new Publish(publish));
            }
            return publishes;
        }

        public void addMetodichka(List<object> column)
        {
            this.adapter.add(metodTable, column);
        }

        public void editMetodichka(Dictionary<string, object> columns, int id)
        {
            this.adapter.edit(metodTable, columns, id);
        }

        public List<Metodichka> findAllMetodichkaTeacher(int id)
        {
            // Same lookup as for publications, against the metodichka table.
            DataRow[] result = this.adapter.findSideKick(metodTable, teachId, id);
            List<Metodichka> metodichkas = new List<Metodichka>();
            foreach (DataRow metodichka in result)
            {
                metodichkas.Add(new Metodichka(metodichka));
            }
            return metodichkas;
        }
    }
}
