using System;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The ID of the record with a given code or name, or Guid.Empty when none matches.
    /// </summary>
    public static class PKMaster
    {
        private static Guid GetID(string sql, string value)
        {
            object id = Database.Scalar(sql, value);
            return id is Guid ? (Guid)id : Guid.Empty;
        }

        public static Guid GetOfficeID(string code)
        {
            return GetID("SELECT OfficeID FROM OfficeMaster WHERE OfficeCode = @p0 LIMIT 1", code);
        }

        public static Guid GetOfficeTypeID(string code)
        {
            return GetID("SELECT OfficeTypeID FROM OfficeTypeMaster WHERE OfficeTypeCode = @p0 LIMIT 1", code);
        }

        public static Guid GetCityID(string code)
        {
            return GetID("SELECT CityID FROM CityMaster WHERE CityCode = @p0 LIMIT 1", code);
        }

        public static Guid GetStateIDByName(string name)
        {
            return GetID("SELECT StateID FROM StateMaster WHERE StateName = @p0 LIMIT 1", name);
        }

        /// <summary>
        /// The state's two-digit GST state code.
        /// </summary>
        public static string GetStateCodeByStateID(Guid stateID)
        {
            return Convert.ToString(Database.Scalar("SELECT GSTStateCode FROM StateMaster WHERE StateID = @p0", stateID));
        }
    }
}
