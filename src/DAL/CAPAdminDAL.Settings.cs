/*
 * Manages user levels and their per-screen permissions within each module, the student screen
 * list, and employee password changes. Saving permissions replaces a level's rows for one module
 * inside a single DataAccess transaction, creating the level first when its id is 0. Student
 * screen settings arrive as SQL text that is split into statements and run in one transaction.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace NsCAPDAL
{
    // User levels and their permissions, student screens, passwords.
    public partial class CAPAdminDAL
    {
        public DataTable GetModules()
        {
            return DataAccess.GetTable("select ModuleId, ModuleName from tblModules order by ModuleId");
        }

        // moduleId 0: every module; a row for each screen of the module.
        public DataTable GetAllModulesWithDetails(int moduleId)
        {
            // The inner join leaves out modules that have no screens.
            return DataAccess.GetTable("select m.ModuleId, m.ModuleName, s.ScreenId, s.ScreenName, s.ParentScreen from tblModules m "
                + "join tblScreens s on s.ModuleId = m.ModuleId where @module = 0 or m.ModuleId = @module order by m.ModuleId, s.ScreenId", "@module", moduleId);
        }

        public DataTable GetUserLevels()
        {
            return DataAccess.GetTable("select LevelId, LevelName from tblUserLevels order by LevelName");
        }

        // levelId 0: a new level, else its new name.
        public string InsertUserLevel(int levelId, string levelName)
        {
            // A null or blank name is refused before any query, and the stored name is trimmed.
            if (levelName == null || levelName.Trim() == "") return "Enter the level name";
            return DataAccess.Execute(levelId == 0 ? "insert into tblUserLevels (LevelName) values (@name)"
                : "update tblUserLevels set LevelName = @name where LevelId = @id", "@name", levelName.Trim(), "@id", levelId);
        }

        public string DeleteUserLevel(int levelId)
        {
            // The permission rows are removed first, so none is left behind for the removed level.
            return DataAccess.Execute("delete from tblLevelPermissions where LevelId = @id; delete from tblUserLevels where LevelId = @id", "@id", levelId);
        }

        // Table 0 the module's screens, table 1 the level's permissions on them.
        public DataSet GetPermissionsByModuleAndLevel(int moduleId, int levelId)
        {
            return DataAccess.GetDataSet("select ScreenId, ScreenName, ParentScreen from tblScreens where ModuleId = @module order by ScreenId; "
                + "select ScreenId, AllowRead, AllowNew, AllowEdit, AllowDelete, AllowPrint, AllowAll, ShowAllDeptData from tblLevelPermissions "
                + "where LevelId = @level and ModuleId = @module", "@module", moduleId, "@level", levelId);
        }

        // Replaces the level's permissions in the module with the given rows; levelId 0 adds the level first.
        public string InsertUserLevelsAndPermissions(int levelId, string levelName, int moduleId, DataTable permissions)
        {
            return DataAccess.Transaction((con, tran) =>
            {
                if (levelId == 0)
                    levelId = Convert.ToInt32(DataAccess.Command(con, tran, "insert into tblUserLevels (LevelName) values (@name); select last_insert_id()", "@name", levelName).ExecuteScalar());
                // Only this module's rows are cleared, so the level's permissions in other modules
                // stay.
                DataAccess.Command(con, tran, "delete from tblLevelPermissions where LevelId = @level and ModuleId = @module", "@level", levelId, "@module", moduleId).ExecuteNonQuery();
                // The insert names no columns, so the values must follow the table's column order:
                // level, module, screen, then the seven flags.
                foreach (DataRow r in permissions.Rows)
                    DataAccess.Command(con, tran, "insert into tblLevelPermissions values (@level, @module, @screen, @r, @n, @e, @d, @p, @a, @s)",
                        "@level", levelId, "@module", moduleId, "@screen", r["ScreenID"], "@r", r["AllowRead"], "@n", r["AllowNew"],
                        "@e", r["AllowEdit"], "@d", r["AllowDelete"], "@p", r["AllowPrint"], "@a", r["AllowAll"], "@s", r["ShowAllDeptData"]).ExecuteNonQuery();
            });
        }

        public DataTable GetStudentScreens()
        {
            return DataAccess.GetTable("select ScreenId, ScreenName, IsShow from tblStudentScreens order by ScreenId");
        }

        // The given T-SQL batch: its statements one after the other, all or none.
        public string UpdateStudentScreenPermissions(string sql)
        {
            return DataAccess.Transaction((con, tran) =>
            {
                // The split cuts at whitespace that comes before update, insert or delete followed
                // by whitespace, in any case. "update a set x=1; UPDATE b set y=2" gives two
                // statements, dropping the whitespace between them. Each statement runs as
                // written, with no parameters.
                foreach (string statement in Regex.Split(sql, @"\s+(?=(?:update|insert|delete)\s)", RegexOptions.IgnoreCase))
                    new MySqlCommand(statement, con, tran).ExecuteNonQuery();
            });
        }

        // Employees ('E') only: their logins are tblUsers.
        public string ChangePassword(string userCode, string oldPassword, string newPassword, char type)
        {
            if (type != 'E') return "Only employee passwords are kept here";
            // The old password must match the stored one for that code; a count of 0 stops the
            // method before the update.
            object found = DataAccess.GetValue("select count(*) from tblUsers where UserCode = @code and Password = @old", "@code", userCode, "@old", oldPassword);
            if (Convert.ToInt32(found) == 0) return "Old password is wrong";
            return DataAccess.Execute("update tblUsers set Password = @new where UserCode = @code", "@new", newPassword, "@code", userCode);
        }
    }
}
