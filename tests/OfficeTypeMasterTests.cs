using System.Linq;
using Xunit;

public class OfficeTypeMasterTests
{
    const string Page = "Master/OfficeTypeMaster.aspx";
    /// <summary>
    /// Each instance signs in and starts on the type list.
    /// </summary>
    readonly Browser browser = Browser.SignedIn(Page);

    /// <summary>Saves a type with the search set to its name, so that the grid shows it.</summary>
    void Add(string code, string name)
    {
        // Searching by the name makes the grid show the new row after the save.
        browser.Post("btnSave", ("txtOfficeTypeCode", code), ("txtOfficeTypeName", name), ("txtSearch", name));
        Assert.Equal("Record added successfully !", browser.Message);
    }

    /// <summary>
    /// row[1] is the type code, since index 0 is SL#.
    /// </summary>
    string[] Row(string code) => browser.Rows().SingleOrDefault(row => row[1] == code);

    [Fact]
    public void ListIsEmptyWithoutTypesShowsStoredOnesAndPages()
    {
        browser.DeleteAll();
        browser.Get(Page);
        Assert.Empty(browser.Rows());
        Assert.Equal("", browser.Tag("lnkExport"));

        string prefix = Browser.Unique("L");
        // With one shared name, the list shows all eleven, and the last one falls alone on page 2.
        for (int i = 0; i < 11; i++) Add(prefix + i.ToString("00"), "LIST TYPE");
        browser.Get(Page);
        Assert.Equal(new[] { "1", prefix + "00", "LIST TYPE", "YES" }, browser.Rows()[0]);
        Assert.Equal(10, browser.Rows().Count);
        browser.Click("grdMasterView", "Page$2");
        Assert.Equal(new[] { "11", prefix + "10", "LIST TYPE", "YES" }, browser.Rows().Single());
    }

    [Fact]
    public void AddStoresUpperCaseActiveTypeAndNeedsCodeAndName()
    {
        string code = Browser.Unique("a"), name = Browser.Unique("new");
        Add(code, name);
        // Code and name are stored in upper case, and a new type is active.
        Assert.Equal(new[] { code.ToUpper(), name.ToUpper(), "YES" }, Row(code.ToUpper()).Skip(1));

        browser.Post("btnSave", ("txtOfficeTypeCode", ""), ("txtOfficeTypeName", "no code"));
        Assert.Equal("Please Check Office Type Code !", browser.Message);
        // The code differs from the one stored above, so the blank name is the only problem left.
        browser.Post("btnSave", ("txtOfficeTypeCode", code + "X"), ("txtOfficeTypeName", ""));
        Assert.Equal("Please Check Office Type Name !", browser.Message);
        // Reloading clears the form before the searches check what the refused saves left stored.
        browser.Get(Page);
        browser.Post("btnSearch", ("txtSearch", "NO CODE"));
        Assert.Empty(browser.Rows());
        browser.Post("btnSearch", ("txtSearch", name));
        Assert.Single(browser.Rows());
    }

    [Fact]
    public void ViewFillsFormReadOnly()
    {
        string code = Browser.Unique("V"), name = Browser.Unique("VIEWED");
        Add(code, name);
        browser.Click(browser.Link(code, "View"));
        Assert.Contains("value=\"" + name + "\"", browser.Tag("txtOfficeTypeName"));
        Assert.Contains("disabled", browser.Tag("txtOfficeTypeCode"));
        Assert.Contains("disabled", browser.Tag("txtOfficeTypeName"));
        Assert.Equal("", browser.Tag("btnUpdate"));
        Assert.Contains("checked", browser.Tag("chkIsActive"));
    }

    [Fact]
    public void EditThenUpdateStoresNameAndActive()
    {
        string code = Browser.Unique("E"), name = Browser.Unique("BEFORE");
        Add(code, name);
        browser.Click(browser.Link(code, "Edit"));
        Assert.NotEqual("", browser.Tag("btnUpdate"));
        Assert.Equal(name, browser.Inputs()["txtOfficeTypeName"]);
        // Posting the box as null unticks it.
        browser.Post("btnUpdate", ("txtOfficeTypeName", "after " + code), ("chkIsActive", null));
        Assert.Equal("Record updated successfully !", browser.Message);
        browser.Get(Page);
        // The search uses the upper-cased form of the new name.
        browser.Post("btnSearch", ("txtSearch", "AFTER " + code));
        Assert.Equal(new[] { code, "AFTER " + code, "NO" }, Row(code).Skip(1));
    }

    [Fact]
    public void DeleteRemovesRow()
    {
        string code = Browser.Unique("D"), name = Browser.Unique("DOOMED");
        Add(code, name);
        browser.Click(browser.Link(code, "Delete"));
        Assert.Equal("Record deleted successfully !", browser.Message);
        Assert.Null(Row(code));
        browser.Get(Page);
        browser.Post("btnSearch", ("txtSearch", name));
        Assert.Empty(browser.Rows());
    }

    [Fact]
    public void CancelReturnsToEmptyAddMode()
    {
        string code = Browser.Unique("C");
        Add(code, Browser.Unique("CANCELLED"));
        browser.Click(browser.Link(code, "Edit"));
        browser.Post("btnCancel");
        Assert.Equal("", browser.Inputs()["txtOfficeTypeCode"]);
        Assert.Equal("", browser.Inputs()["txtOfficeTypeName"]);
        Assert.NotEqual("", browser.Tag("btnSave"));
        Assert.Equal("", browser.Tag("btnUpdate"));
    }

    [Fact]
    public void SearchFiltersByStartOfName()
    {
        string name = Browser.Unique("SEARCH");
        Add(Browser.Unique("S"), name + " ONE");
        // This name does not start with the search text, so a start-of-name search leaves it out.
        Add(Browser.Unique("S"), "NOT " + name);
        browser.Post("btnSearch", ("txtSearch", name));
        Assert.Equal(name + " ONE", browser.Rows().Single()[2]);

        // A quote in the search must give an empty list, no message and no export link.
        browser.Post("btnSearch", ("txtSearch", "O'" + name));
        Assert.Empty(browser.Rows());
        Assert.Equal("", browser.Message);
        Assert.Equal("", browser.Tag("lnkExport"));
    }

    [Fact]
    public void ExportSendsRowsOnScreenNumberedFromOne()
    {
        string name = Browser.Unique("EXPORT");
        Add(Browser.Unique("X"), name + " A");
        Add(Browser.Unique("X"), name + " B");
        browser.Post("btnSearch", ("txtSearch", name));
        browser.Click("lnkExport");
        Assert.Equal("attachment; filename=OfficeTypeMaster.xls", browser.Response.Content.Headers.ContentDisposition.ToString());
        // The .xls download is an HTML table.
        Assert.StartsWith("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\"><tr><th>SL#</th>", browser.Html);
        Assert.Contains("<tr><td>1</td>", browser.Html);
        Assert.Contains("<tr><td>2</td>", browser.Html);
        Assert.DoesNotContain("<tr><td>3</td>", browser.Html);
        Assert.EndsWith("</table></body></html>", browser.Html);
    }

    [Fact]
    public void EnterKeysMoveThroughFormToTheVisibleButton()
    {
        string code = Browser.Unique("K");
        Add(code, Browser.Unique("KEYS"));
        Assert.Contains("getElementById(&#39;txtOfficeTypeName&#39;).focus()", browser.Tag("txtOfficeTypeCode"));
        Assert.Contains("getElementById(&#39;btnSave&#39;).click()", browser.Tag("txtOfficeTypeName"));
        Assert.Contains("getElementById(&#39;btnSearch&#39;).click()", browser.Tag("txtSearch"));
        browser.Click(browser.Link(code, "Edit"));
        // Only in edit mode does the chain pass through the active box, which then clicks Update.
        Assert.Contains("getElementById(&#39;chkIsActive&#39;).focus()", browser.Tag("txtOfficeTypeName"));
        Assert.Contains("getElementById(&#39;btnUpdate&#39;).click()", browser.Tag("chkIsActive"));
    }
}
