/*
 * Without a licence, the two checker types must throw LicenseException from their constructors,
 * and each listed type must fail its static constructor with a TypeInitializationException that
 * wraps a LicenseException.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void ConstructorChecksRefuseWithoutALicence()
    {
        Assert.Throws<LicenseException>(() => new Licensing.Checks.LicenseChecker());
        Assert.Throws<LicenseException>(() => new Licensing.UnitTests.LicensedTestList());
    }

    [Theory]
    // ProductLicenseProvider
    [InlineData(typeof(PackageLoading.PackageSource))]
    [InlineData(typeof(o2VMJwD5PCmxfsEASF.ObjectPath))]
    [InlineData(typeof(RepositoryCoverage.RepositoryCoverageMap))]
    // Licensing2.ComponentLicenseProvider
    [InlineData(typeof(DtsValueConversion.DtsValueConverter))]
    [InlineData(typeof(PipelineMetadata.PipelineColumnMapper))]
    [InlineData(typeof(ExceptionReporting.ExceptionFormatter))]
    [InlineData(typeof(TempFileLogging.TempFileLogger))]
    [InlineData(typeof(XmlDictionaryConversion.XmlDictionaryConverter))]
    [InlineData(typeof(LicenseHolders.LicenseGuard))]
    public void StaticConstructorChecksRefuseWithoutALicence(Type type)
    {
        // RunClassConstructor forces the type initializer to run, and a throwing static
        // constructor surfaces wrapped, so the licence refusal has to be read from InnerException.
        var refusal = Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunClassConstructor(type.TypeHandle));
        Assert.IsType<LicenseException>(refusal.InnerException);
    }
}
