/*
 * Each test gets its own copy of the sample database navision.xml, because xUnit builds a new
 * instance of the class for every test. Writes are read back from that file through
 * Database370.Records. A test builds an Import document from table elements with Document and
 * Order, and passes it to Importer.Import. It then checks the number returned and the records
 * stored. The constructor opens the importer, and Dispose closes it after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Selletec.ErpLink.Navision;
using Selletec.ErpLink.Navision.v370b;
using Xunit;

namespace Selletec.ErpLink.Tests
{
    /// <summary>
    /// The import job through Importer, NavisionHelper and NavisionProvider370b, as
    /// NavisionProgram creates them, on the C/FRONT stand-in over a copy of the sample database.
    /// </summary>
    public class ImporterTests : IDisposable
    {
        /// <summary>
        /// The Series numbers Sales_Header's No. from series S-ORD. The Reference copies that
        /// number into each Sales_Line, so the lines carry the number their header was given.
        /// </summary>
        private const string HEADER_SERIES =
            "<Series><Table>Sales_Header</Table><Field>No.-</Field><Code>S-ORD</Code><PrimaryKey>1</PrimaryKey></Series>" +
            "<Reference><SourceTable>Sales_Header</SourceTable><SourceColumn>No.</SourceColumn><DestTable>Sales_Line</DestTable><DestColumn>Document_No.-</DestColumn></Reference>";

        private readonly string _database;
        private readonly Importer _importer;

        public ImporterTests()
        {
            _database = Path.Combine(Paths.NewFolder(), "navision.xml");
            File.Copy(Paths.Stubs("navision.xml"), _database);
            var settings = new NavisionConnectionSettings { DatabaseName = _database, CompanyName = "Sample Company" };
            _importer = new Importer(new NavisionProvider370b(settings), new TableNames());
            _importer.Open();
        }

        public void Dispose()
        {
            _importer.Close();
        }

        private static XmlDocument Document(string tables)
        {
            var document = new XmlDocument();
            document.LoadXml("<Import>" + tables + "</Import>");
            return document;
        }

        /// <summary>
        /// One sales header for customer C00001 with the given external number, then one line of
        /// quantity 1 for each item. Each line's document number is empty, for the Reference to
        /// fill. With no items, only the header is written.
        /// </summary>
        private static string Order(string externalNo, params string[] items)
        {
            return "<Sales_Header><External_Document_No.->" + externalNo + "</External_Document_No.-><Document_Type>1</Document_Type>" +
                "<Sell-to_Customer_No.>C00001</Sell-to_Customer_No.></Sales_Header>" +
                string.Concat(items.Select(item => "<Sales_Line><No.->" + item + "</No.-><Document_Type->1</Document_Type-><Document_No.- /><Quantity>1</Quantity></Sales_Line>"));
        }

        /// <summary>
        /// The given field of every Sales Line record in the database file, in stored order.
        /// </summary>
        private string[] Lines(string field)
        {
            return Database370.Records(_database, "Sales Line").Select(line => line[field]).ToArray();
        }

        [Fact]
        public void ASalesOrderImportsWithItsNumberFromTheSeries()
        {
            var number = _importer.Import(Document(HEADER_SERIES + Order("WEB1", "1000", "1100")));

            Assert.Equal("SO0001", number);
            var header = Database370.Records(_database, "Sales Header").Single();
            Assert.Equal("SO0001", header["No."]);
            Assert.Equal("WEB1", header["External Document No."]);
            Assert.Equal(new[] { "SO0001", "SO0001" }, Lines("Document No."));
            Assert.Equal(new[] { "1", "2" }, Lines("Line No."));
            Assert.Equal("SO0001", Database370.Records(_database, "No. Series Line").First(line => line["Series Code"] == "S-ORD")["Last No. Used"]);

            // The same order again: its header is found by the key column, and a new line goes on
            // from the order's last line.
            Assert.Equal("SO0001", _importer.Import(Document(HEADER_SERIES + Order("WEB1", "1200"))));
            Assert.Equal(new[] { "1", "2", "3" }, Lines("Line No."));
            Assert.Single(Database370.Records(_database, "Sales Header"));
        }

        [Fact]
        public void NameMappingAndKeyColumnsChangeOrKeepExistingRecords()
        {
            // Product and Text are mapped to Item and Description, so item 1000 is updated in
            // place, and the count of 2 shows no item was added. OnlyCreate keeps the existing
            // C00001 as Hansen Bikes but creates C00009. The document has no Series element, and
            // Import is expected to return null for it.
            var number = _importer.Import(Document(
                "<NameMapping><XmlName>Product</XmlName><DBName>Item</DBName></NameMapping>" +
                "<NameMapping><XmlName>Text</XmlName><DBName>Description</DBName></NameMapping>" +
                "<Product><No.->1000</No.-><Text>Road Bicycle</Text></Product>" +
                "<Customer><No.->C00001</No.-><Name>Other Name</Name><Wmx2Nav_RowAction>OnlyCreate</Wmx2Nav_RowAction></Customer>" +
                "<Customer><No.->C00009</No.-><Name>New Customer</Name><Wmx2Nav_RowAction>OnlyCreate</Wmx2Nav_RowAction></Customer>"));

            Assert.Null(number);
            Assert.Equal("Road Bicycle", Database370.Records(_database, "Item").Single(item => item["No."] == "1000")["Description"]);
            Assert.Equal(2, Database370.Records(_database, "Item").Count);
            var customers = Database370.Records(_database, "Customer");
            Assert.Equal("Hansen Bikes", customers.Single(customer => customer["No."] == "C00001")["Name"]);
            Assert.Equal("New Customer", customers.Single(customer => customer["No."] == "C00009")["Name"]);
        }

        [Fact]
        public void APurchaseLineIsWrittenBackToItsSalesLine()
        {
            // InnerKey 1100 ties the purchase line to the sales line for item 1100, the second
            // line. So its Sales Order Line No. is expected to be 2. Only that sales line gets
            // PO0001 and the purchase line's Line No.; the first keeps "" and "0".
            _importer.Import(Document(HEADER_SERIES + Order("WEB1", "1000", "1100") +
                "<Reference><SourceTable>Sales_Line</SourceTable><SourceColumn>Line_No.</SourceColumn><DestTable>Purchase_Line</DestTable>" +
                "<DestColumn>Sales_Order_Line_No.</DestColumn><InnerKey>1100</InnerKey></Reference>" +
                "<Purchase_Line><No.->1100</No.-><Document_Type->1</Document_Type-><Document_No.->PO0001</Document_No.-><Quantity>1</Quantity></Purchase_Line>"));

            var purchaseLine = Database370.Records(_database, "Purchase Line").Single();
            Assert.Equal("2", purchaseLine["Sales Order Line No."]);
            var salesLines = Database370.Records(_database, "Sales Line");
            Assert.Equal(new[] { "", "PO0001" }, salesLines.Select(line => line["Purchase Order No."]));
            Assert.Equal(new[] { "0", purchaseLine["Line No."] }, salesLines.Select(line => line["Purch. Order Line No."]));
        }

        [Fact]
        public void AFailedImportLeavesTheDatabaseAsItWas()
        {
            // The file text is kept to prove below that neither failed import left anything
            // behind.
            var before = File.ReadAllText(_database);

            // The first document asks for item 9999 as required, and the sample database does not
            // hold it. The second puts the Shipping_Agent record after the whole order, so it
            // fails only after the header and line were given to the importer.
            Assert.Throws<RequiredRecordNotFoundException>(() => _importer.Import(Document(HEADER_SERIES +
                "<RequiredItem><Table>Item</Table><Field>No.</Field><Value>9999</Value></RequiredItem>" + Order("WEB1", "1000"))));
            Assert.Throws<NavisionException>(() => _importer.Import(Document(HEADER_SERIES + Order("WEB1", "1000") +
                "<Shipping_Agent><Code->DHL</Code-></Shipping_Agent>")));

            // Both failures leave the file byte for byte as before, so the series was not
            // advanced: the next import gets SO0001 again, and only its one line is stored.
            Assert.Equal(before, File.ReadAllText(_database));
            Assert.Equal("SO0001", _importer.Import(Document(HEADER_SERIES + Order("WEB2", "1000"))));
            Assert.Single(Database370.Records(_database, "Sales Line"));
        }

        [Fact]
        public void TwoImportsThroughOneImporterDoNotCollideOnLineNumbers()
        {
            Assert.Equal("SO0001", _importer.Import(Document(HEADER_SERIES + Order("WEB1", "1000"))));
            Assert.Equal("SO0002", _importer.Import(Document(HEADER_SERIES + Order("WEB2", "1000"))));

            Assert.Equal(new[] { "1", "1" }, Lines("Line No."));
        }
    }
}
