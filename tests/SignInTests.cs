using Xunit;

public class SignInTests
{
    [Fact]
    public void AdvancePayoutRenders()
    {
        Assert.Matches("<title>\\s*Advance Payout\\s*</title>", new Browser().Get("Transaction/AdvancePayout.aspx"));
    }

    [Theory]
    [InlineData("Master/OfficeTypeMaster.aspx")]
    [InlineData("Master/OfficeMaster.aspx")]
    public void MasterPagesSendSignedOutUserToLogIn(string page)
    {
        var browser = new Browser();
        browser.Get(page);
        Assert.EndsWith("/LogIn.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void SignInOpensMasterPagesAndNeedsBothFields()
    {
        var browser = Browser.SignedIn();
        Assert.EndsWith("/Master/OfficeTypeMaster.aspx", browser.Url.AbsolutePath);
        browser.Get("Master/OfficeMaster.aspx");
        Assert.Contains("<h2>Office Master</h2>", browser.Html);

        var refused = new Browser();
        refused.Get("LogIn.aspx");
        refused.Post("btnLogIn", ("txtCompanyName", "ACME"), ("txtOfficeCode", ""));
        Assert.Equal("Please Check Office Code !", refused.Message);
        refused.Get("Master/OfficeMaster.aspx");
        Assert.EndsWith("/LogIn.aspx", refused.Url.AbsolutePath);
    }
}
