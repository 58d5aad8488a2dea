using Tordenia.Licensing;

namespace Tests.Base;

// Runs on the stand-in key/IV/suffix (012 LicensingSettings).
public class LicenseTests
{
    [Fact]
    public void GeneratedKey_VerifiesForItsSerialOnly()
    {
        var system = new BasicLicenseSystem();
        var file = new FileInfo(Path.GetTempFileName());
        try
        {
            var key = system.GenerateLicenseKey("PM3302-000123");
            Assert.DoesNotContain("000123", key);
            File.WriteAllText(file.FullName, key);
            Assert.True(system.VerifyLicense(file, "PM3302-000123"));
            Assert.False(system.VerifyLicense(file, "PM3302-000124"));
        }
        finally { file.Delete(); }
    }
}
