using System;
using System.ComponentModel;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void EveryProviderRefusesWithoutALicence()
    {
        // TestLicenseProvider, checked in the constructor.
        Assert.Throws<LicenseException>(() => new Licensing.Checks.LicenseChecker());
        // ProductLicenseProvider and ComponentLicenseProvider, checked in static constructors.
        var product = Assert.Throws<TypeInitializationException>(() => new RepositoryCoverage.RepositoryCoverageMap());
        Assert.IsType<LicenseException>(product.InnerException);
        var component = Assert.Throws<TypeInitializationException>(() => new DtsValueConversion.DtsValueConverter());
        Assert.IsType<LicenseException>(component.InnerException);
    }
}
