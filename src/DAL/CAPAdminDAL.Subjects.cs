/*
 * Serves subject setup: the branch, semester and section lists for a course, each subject's grade,
 * and the lab batch count per course, branch, semester and section. SaveSubjectsGrading builds one
 * batch of numbered update statements from two parallel lists and sends it in a single DataAccess
 * call.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // The course-branch-semester lists, subject grades and lab batches.
    public partial class CAPAdminDAL
    {
        // Table 0 the course's branches, table 1 its semesters, table 2 the sections of the branch
        // (branchId 0: the course's first branch) as its students are kept, at least section 1.
        public DataSet GetCourseBranchSemester(int courseId, int branchId)
        {
            // union drops the duplicate, so section 1 appears once even when students are kept in
            // it. Branch 0 resolves to the first branch by name, the same branch that table 0
            // lists first.
            return DataAccess.GetDataSet("select BranchId, BranchName from tblBranches where CourseId = @course order by BranchName; "
                + "select SemesterId, SemesterName from tblSemesters where CourseId = @course order by SemesterId; "
                + "select 1 Section union select distinct Section from tblStudents where CourseId = @course and BranchId = "
                + "if(@branch = 0, (select BranchId from tblBranches where CourseId = @course order by BranchName limit 1), @branch) order by Section",
                "@course", courseId, "@branch", branchId);
        }

        public DataTable GetSubjects(int courseId, int branchId, int semesterId)
        {
            return DataAccess.GetTable("select SubjectId, SubjectCode, ShortForm, SubjectName, Grade from tblSubjects "
                + "where CourseId = @course and BranchId = @branch and SemesterId = @sem order by SubjectCode",
                "@course", courseId, "@branch", branchId, "@sem", semesterId);
        }

        // subjectIds separated by ',', grades by '~', in the same order; an empty grade clears it.
        public string SaveSubjectsGrading(string subjectIds, string grades)
        {
            // An empty subjectIds still splits into one empty item, which then fails parsing with
            // "Invalid subject ".
            string[] ids = subjectIds.Split(','), values = grades.Split('~');
            if (ids.Length != values.Length) return "Subjects and grades do not match";
            string sql = "";
            // Each subject takes four slots in order: grade name, grade, subject name, id.
            object[] args = new object[ids.Length * 4];
            for (int i = 0; i < ids.Length; i++)
            {
                int id;
                // A bad id returns before any statement runs, so nothing is saved.
                if (!int.TryParse(ids[i], out id)) return "Invalid subject " + ids[i];
                // For ids "4,7" and grades "A~" this sets @g0 to 'A' for subject 4 and @g1 to ''
                // for subject 7, which nullif stores as NULL.
                sql += "update tblSubjects set Grade = nullif(@g" + i + ", '') where SubjectId = @s" + i + "; ";
                args[i * 4] = "@g" + i; args[i * 4 + 1] = values[i].Trim();
                args[i * 4 + 2] = "@s" + i; args[i * 4 + 3] = id;
            }
            return DataAccess.Execute(sql, args);
        }

        public DataTable GetLabBatches(int courseId, int branchId, int semesterId, int section)
        {
            return DataAccess.GetTable("select BatchId, NoOfBatches from tblLabBatches where CourseId = @course and BranchId = @branch "
                + "and SemesterId = @sem and Section = @section", "@course", courseId, "@branch", branchId, "@sem", semesterId, "@section", section);
        }

        // batchId 0: a new row.
        public string InsertUpdateLabBatches(int batchId, int courseId, int branchId, int semesterId, int noOfBatches, int section)
        {
            if (batchId == 0)
                return DataAccess.Execute("insert into tblLabBatches (CourseId, BranchId, SemesterId, Section, NoOfBatches) values (@course, @branch, @sem, @section, @n)",
                    "@course", courseId, "@branch", branchId, "@sem", semesterId, "@section", section, "@n", noOfBatches);
            // The update changes only NoOfBatches; course, branch, semester and section keep their
            // stored values.
            return DataAccess.Execute("update tblLabBatches set NoOfBatches = @n where BatchId = @id", "@n", noOfBatches, "@id", batchId);
        }
    }
}
