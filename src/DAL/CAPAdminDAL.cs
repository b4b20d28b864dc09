/*
 * Holds the seat type list with its insert, update and delete, plus the login check, which looks
 * up a user's level by code and password in a single DataAccess call.
 */
using System.Data;

namespace NsCAPDAL
{
    /// <summary>
    /// Data access for the Admin screens. Writes return "" on success, the error text otherwise.
    /// </summary>
    public partial class CAPAdminDAL
    {
        public DataTable GetSeatTypes()
        {
            return DataAccess.GetTable("select SeatTypeID, SeatType, ShortName from tblSeatTypes order by SeatType");
        }

        public string insertSeatType(string seatType, string shortName)
        {
            return DataAccess.Execute("insert into tblSeatTypes (SeatType, ShortName) values (@type, @short)", "@type", seatType, "@short", shortName);
        }

        public string updateSeatType(int seatTypeId, string seatType, string shortName)
        {
            return DataAccess.Execute("update tblSeatTypes set SeatType = @type, ShortName = @short where SeatTypeID = @id",
                "@type", seatType, "@short", shortName, "@id", seatTypeId);
        }

        public string DeleteSeatType(int seatTypeId)
        {
            return DataAccess.Execute("delete from tblSeatTypes where SeatTypeID = @id", "@id", seatTypeId);
        }

        public string Login(string userCode, string password, out int levelId)
        {
            object level = DataAccess.GetValue("select LevelId from tblUsers where UserCode = @code and Password = @pwd", "@code", userCode, "@pwd", password);
            // A null result means no user matched: levelId becomes 0 and the message is returned.
            // Otherwise levelId holds the found level and the result is empty.
            levelId = level == null ? 0 : System.Convert.ToInt32(level);
            return level == null ? "Invalid user code or password" : string.Empty;
        }
    }
}
