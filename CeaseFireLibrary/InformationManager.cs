using System.Data;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The lists that the master pages show: the ID column first, then the display columns, with
    /// Active as YES or NO and linked records as "CODE - NAME", the form that Helper.GetCode reads.
    /// </summary>
    public static class InformationManager
    {
        public static DataSet GetOfficeTypeMaster()
        {
            return Database.Fill(
                "SELECT OfficeTypeID, OfficeTypeCode AS `Office Type Code`, OfficeTypeName AS `Office Type Name`," +
                " CASE WHEN IsActive THEN 'YES' ELSE 'NO' END AS `Active`" +
                " FROM OfficeTypeMaster ORDER BY OfficeTypeCode");
        }

        public static DataSet GetOfficeMaster()
        {
            return Database.Fill(
                "SELECT o.OfficeID, CONCAT(t.OfficeTypeCode, ' - ', t.OfficeTypeName) AS `Office Type`," +
                " IFNULL(CONCAT(p.OfficeCode, ' - ', p.OfficeName), '') AS `Parent Office`," +
                " CONCAT(c.CityCode, ' - ', c.CityName) AS `City Name`, s.StateName AS `State Name`," +
                " o.OfficeCode AS `Office Code`, o.OfficeName AS `Office Name`, o.ContactPerson AS `Contact Person`," +
                " o.OfficeAddress AS `Office Address`, o.Pincode, o.Mobile, o.Phone, o.PersonalNo AS `Personal No`," +
                " o.Email, o.GSTNo AS `GST No`, CASE WHEN o.IsActive THEN 'YES' ELSE 'NO' END AS `Active`" +
                " FROM OfficeMaster o" +
                " LEFT JOIN OfficeTypeMaster t ON t.OfficeTypeID = o.OfficeTypeID" +
                " LEFT JOIN OfficeMaster p ON p.OfficeID = o.ParentOfficeID" +
                " LEFT JOIN CityMaster c ON c.CityID = o.CityID" +
                " LEFT JOIN StateMaster s ON s.StateID = o.StateID" +
                " ORDER BY o.OfficeCode");
        }
    }
}
