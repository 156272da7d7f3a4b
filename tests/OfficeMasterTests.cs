using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using Xunit;

public class OfficeMasterTests
{
    const string Page = "Master/OfficeMaster.aspx";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test signs in and sets up its types
    /// afresh.
    /// </summary>
    readonly Browser browser = Browser.SignedIn();
    /// <summary>
    /// A fresh type code per instance keeps the branch type save from clashing with one left by an
    /// earlier test.
    /// </summary>
    readonly string branchType = Browser.Unique("BR");

    public OfficeMasterTests()
    {
        browser.Get("Master/OfficeTypeMaster.aspx");
        browser.Post("btnSearch", ("txtSearch", "HEAD OFFICE"));
        // row[1] is the type code column. The "HO - HEAD OFFICE" text used by every Save depends
        // on this type existing.
        if (!browser.Rows().Any(row => row[1] == "HO"))
            browser.Post("btnSave", ("txtOfficeTypeCode", "HO"), ("txtOfficeTypeName", "HEAD OFFICE"));
        browser.Post("btnSave", ("txtOfficeTypeCode", branchType), ("txtOfficeTypeName", "BRANCH"));
        browser.Get(Page);
    }

    static object Stored(string column, string officeCode)
    {
        using var connection = new MySqlConnection(Environment.GetEnvironmentVariable("DB_CONNECTION")
            ?? "Server=localhost;Database=ceasefire;User ID=ceasefire;Password=ceasefire");
        connection.Open();
        var command = new MySqlCommand("SELECT " + column + " FROM OfficeMaster WHERE OfficeCode = @code", connection);
        command.Parameters.AddWithValue("@code", officeCode);
        // ExecuteScalar gives null when no row matches, which the tests use to prove nothing was
        // stored.
        return command.ExecuteScalar();
    }

    /// <summary>Saves a valid head office with the given changes, and the search set to its code so that the grid shows it.</summary>
    void Save(string code, params (string Name, string Value)[] changes)
    {
        // These defaults form a valid head office. The GST No is lower case and the e-mail is
        // mixed case, so the stored values show the page's case rules.
        var fields = new Dictionary<string, string>
        {
            ["txtOfficeType"] = "HO - HEAD OFFICE", ["txtParentOffice"] = "", ["txtOfficeCode"] = code,
            ["txtOfficeName"] = "head office", ["txtContactPerson"] = "ravi", ["txtOfficeAddress"] = "1 mg road",
            ["txtState"] = "KARNATAKA", ["txtCity"] = "BLR - BENGALURU", ["txtPincode"] = "560001",
            ["txtMobileNo"] = "9800000000", ["txtPhoneNo"] = "", ["txtPersonalNo"] = "p1",
            ["txtEmailID"] = "Ravi@Example.COM", ["txtGSTNo"] = "29abcde1234f1z5", ["txtSearch"] = code,
        };
        // InlineData arguments must be constants, so "{branch}" stands in and is swapped here for
        // this instance's branch type.
        foreach (var (name, value) in changes) fields[name] = value.Replace("{branch}", branchType);
        browser.Post("btnSave", fields.Select(field => (field.Key, field.Value)).ToArray());
    }

    /// <summary>
    /// Columns after SL# run type, parent, city, state, then code, so index 5 is the office code.
    /// </summary>
    string[] Row(string code) => browser.Rows().SingleOrDefault(row => row[5] == code);

    [Fact]
    public void ListIsEmptyWithoutOfficesShowsStoredOnesAndPages()
    {
        // Tests run one at a time across the assembly, so nothing adds offices between this delete
        // and the empty check.
        browser.DeleteAll();
        browser.Get(Page);
        Assert.Empty(browser.Rows());
        Assert.Equal("", browser.Tag("lnkExport"));

        string prefix = Browser.Unique("L");
        // With ten rows to a page, eleven offices leave exactly one row on page 2.
        for (int i = 0; i < 11; i++) Save(prefix + i.ToString("00"));
        browser.Get(Page);
        Assert.Equal(10, browser.Rows().Count);
        Assert.Equal(new[] { "1", "HO - HEAD OFFICE", "", "BLR - BENGALURU", "KARNATAKA", prefix + "00" }, browser.Rows()[0].Take(6));
        // "Page$2" is the postback argument the GridView uses for its page links. SL# carries on
        // from 11.
        browser.Click("grdMasterView", "Page$2");
        Assert.Equal(new[] { "11", prefix + "10" }, browser.Rows().Single().Where((cell, i) => i == 0 || i == 5));
    }

    [Fact]
    public void AddHeadOfficeStoresUpperCaseWithFlag()
    {
        string code = Browser.Unique("h");
        // Type and city are given by code only, and the grid shows the full "code - name" text.
        Save(code, ("txtOfficeType", "HO"), ("txtCity", "BLR"));
        Assert.Equal("Record added successfully !", browser.Message);
        // Everything is upper-cased except the e-mail, which is lower-cased, and the personal
        // number "p1", which is kept as typed.
        Assert.Equal(new[] { "HO - HEAD OFFICE", "", "BLR - BENGALURU", "KARNATAKA", code.ToUpper(), "HEAD OFFICE", "RAVI",
            "1 MG ROAD", "560001", "9800000000", "", "p1", "ravi@example.com", "29ABCDE1234F1Z5", "YES" }, Row(code.ToUpper()).Skip(1));
        Assert.Equal(true, Stored("IsHeadOffice", code));
    }

    [Fact]
    public void AddBranchStoresItsParent()
    {
        string head = Browser.Unique("H"), branch = Browser.Unique("B");
        Save(head);
        Save(branch, ("txtOfficeType", "{branch}"), ("txtParentOffice", head + " - HEAD OFFICE"), ("txtOfficeName", "branch"));
        Assert.Equal("Record added successfully !", browser.Message);
        Assert.Equal(new[] { branchType + " - BRANCH", head + " - HEAD OFFICE" }, Row(branch).Skip(1).Take(2));
        Assert.Equal(false, Stored("IsHeadOffice", branch));
    }

    [Theory]
    [InlineData("txtOfficeCode", "", "Please Check Office Code !")]
    [InlineData("txtOfficeName", "", "Please Check Office Name !")]
    [InlineData("txtParentOffice", "NOSUCHOFFICE", "Please Check Parent Office !")]
    [InlineData("txtOfficeType", "NOSUCHTYPE", "Please Check Office Type !")]
    [InlineData("txtOfficeType", "{branch}", "Please Check Parent Office !")]
    [InlineData("txtContactPerson", "", "Please Check Contact Person !")]
    [InlineData("txtCity", "NOSUCHCITY", "Please Check City Name !")]
    [InlineData("txtState", "ATLANTIS", "Please Check State Name !")]
    [InlineData("txtPincode", "", "Please Check Pincode !")]
    [InlineData("txtGSTNo", "29ABCDE1234F1Y5", "Please Check GST No ! It must be 15 characters like 27ABCDE1234F1Z5.")]
    [InlineData("txtGSTNo", "27ABCDE1234F1Z5", "GST No does not belong to the selected state (state code 29) !")]
    public void SaveRefusesInvalidOffice(string field, string value, string message)
    {
        string code = Browser.Unique("R");
        Save(code, (field, value));
        Assert.Equal(message, browser.Message);
        // When the office code is blank, the lookup is for the blank code.
        Assert.Null(Stored("OfficeID", field == "txtOfficeCode" ? "" : code));
    }

    [Fact]
    public void ViewIsReadOnlyAndEditUpdatesOffice()
    {
        string head = Browser.Unique("H"), code = Browser.Unique("U");
        Save(head);
        // The parent is given as a bare code, and Edit later shows it as "code - HEAD OFFICE".
        Save(code, ("txtOfficeType", "{branch}"), ("txtParentOffice", head));
        browser.Click(browser.Link(code, "View"));
        Assert.Contains("disabled", browser.Tag("txtOfficeName"));
        Assert.Equal("", browser.Tag("btnUpdate"));
        Assert.Contains("checked", browser.Tag("chkIsActive"));

        browser.Click(browser.Link(code, "Edit"));
        Assert.Equal(head + " - HEAD OFFICE", browser.Inputs()["txtParentOffice"]);
        browser.Post("btnUpdate", ("txtOfficeName", "renamed"), ("chkIsActive", null));
        Assert.Equal("Record updated successfully !", browser.Message);
        Assert.Equal(new[] { branchType + " - BRANCH", head + " - HEAD OFFICE", "BLR - BENGALURU" }, Row(code).Skip(1).Take(3));
        // Index 6 is the office name and index 15 is the active flag.
        Assert.Equal(new[] { "RENAMED", "NO" }, Row(code).Where((cell, i) => i == 6 || i == 15));
    }

    [Fact]
    public void DeleteRemovesOfficeAndCancelEmptiesForm()
    {
        string code = Browser.Unique("D");
        Save(code);
        browser.Click(browser.Link(code, "Edit"));
        browser.Post("btnCancel");
        // The search box is left out because Cancel keeps the search.
        Assert.All(browser.Inputs().Where(input => input.Key.StartsWith("txt") && input.Key != "txtSearch"), input => Assert.Equal("", input.Value));
        Assert.NotEqual("", browser.Tag("btnSave"));
        // The active box is rendered only while viewing or editing.
        Assert.Equal("", browser.Tag("chkIsActive"));

        browser.Click(browser.Link(code, "Delete"));
        Assert.Equal("Record deleted successfully !", browser.Message);
        Assert.Null(Row(code));
        Assert.Null(Stored("OfficeID", code));
    }

    [Fact]
    public void SearchFiltersByStartOfCodeOrName()
    {
        string code = Browser.Unique("S"), name = Browser.Unique("NAME");
        Save(code);
        Save(Browser.Unique("S"), ("txtOfficeName", name));
        // The first six characters, "S" plus five hex digits, are a prefix of the code.
        browser.Post("btnSearch", ("txtSearch", code.Substring(0, 6)));
        Assert.Equal(code, browser.Rows().Single()[5]);
        browser.Post("btnSearch", ("txtSearch", name));
        Assert.Equal(name, browser.Rows().Single()[6]);
    }

    [Fact]
    public void ExportSendsRowsOnScreenWithoutID()
    {
        string name = Browser.Unique("EXPORT");
        Save(Browser.Unique("X"), ("txtOfficeName", name));
        browser.Post("btnSearch", ("txtSearch", name));
        // lnkExport is an HtmlButton, so it posts back through __EVENTTARGET rather than by a
        // button name.
        browser.Click("lnkExport");
        Assert.Equal("attachment; filename=OfficeMaster.xls", browser.Response.Content.Headers.ContentDisposition.ToString());
        Assert.Contains("<tr><th>SL#</th><th>Office Type</th>", browser.Html);
        Assert.Contains("<tr><td>1</td><td>HO - HEAD OFFICE</td>", browser.Html);
        Assert.DoesNotContain("OfficeID", browser.Html);
        // Only the one row that the search leaves on screen is exported.
        Assert.DoesNotContain("<tr><td>2</td>", browser.Html);
    }

    [Fact]
    public void EnterKeysChainFromTypeToTheVisibleButton()
    {
        string[] chain = { "txtOfficeType", "txtParentOffice", "txtGSTNo", "txtOfficeCode", "txtOfficeName", "txtContactPerson",
            "txtOfficeAddress", "txtState", "txtCity", "txtPincode", "txtMobileNo", "txtPhoneNo", "txtPersonalNo", "txtEmailID" };
        for (int i = 0; i + 1 < chain.Length; i++)
            Assert.Contains("getElementById(&#39;" + chain[i + 1] + "&#39;).focus()", browser.Tag(chain[i]));
        Assert.Contains("getElementById(&#39;btnSave&#39;).click()", browser.Tag("txtEmailID"));
        Assert.Contains("getElementById(&#39;btnSearch&#39;).click()", browser.Tag("txtSearch"));
        string code = Browser.Unique("K");
        Save(code);
        browser.Click(browser.Link(code, "Edit"));
        // In edit mode the last field clicks Update, because Save is hidden then.
        Assert.Contains("getElementById(&#39;btnUpdate&#39;).click()", browser.Tag("txtEmailID"));
    }
}
