/*
 * The same package is parsed in both document forms, and each form must give the same id and name
 * and produce no errors.
 */
using System.Xml.Linq;
using SSIS.Test.Dts;
using Xunit;

public class PackageDocumentTests
{
    [Theory]
    // The attribute form written since SQL Server 2012.
    [InlineData("<DTS:Executable xmlns:DTS='www.microsoft.com/SqlServer/Dts' DTS:DTSID='{0D6A1D65-2C8E-4C2B-9D2A-1B3C4D5E6F70}' DTS:ObjectName='Load Customers' />")]
    // The property form of SQL Server 2008.
    [InlineData("<DTS:Executable xmlns:DTS='www.microsoft.com/SqlServer/Dts'><DTS:Property DTS:Name='ObjectName'>Load Customers</DTS:Property><DTS:Property DTS:Name='DTSID'>{0D6A1D65-2C8E-4C2B-9D2A-1B3C4D5E6F70}</DTS:Property></DTS:Executable>")]
    public void PackageDocumentGivesItsIdAndName(string xml)
    {
        var document = XDocument.Parse(xml);

        // GetPackageId reads the raw document while FromDocument builds a package, so both readers
        // are checked against either form.
        Assert.Equal("{0D6A1D65-2C8E-4C2B-9D2A-1B3C4D5E6F70}", DtsPackage.GetPackageId(document));
        var package = DtsPackage.FromDocument(document);
        Assert.Equal("Load Customers", package.Name);
        Assert.Empty(package.GetErrors());
    }
}
