/*
 * Loads a table of national codes from an XML file into a DataSet whose structure comes from a
 * schema embedded in the assembly, then looks up a template or a country by code. The constructor
 * must complete before any lookup, and both lookups read the NationalCodes table it fills. Dispose
 * releases the DataSet, after which the lookups cannot run.
 */
namespace Ralnelix.Tek.Core.TortetraExchange
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Tek.Resources;

    public class NationalCodes : IDisposable
    {
        private bool _disposed;
        private DataSet _mDs;

        public NationalCodes(string nationalCodesDbXmlFileName)
        {
            // Any exception thrown here, including the not-found cases below, is passed on to
            // the caller, so construction fails rather than leaving an unusable object.
            try
            {
                _mDs = new DataSet("NationalCodesDS");
                var assembly = Assembly.GetExecutingAssembly();
                // A null stream means the embedded schema is absent, and construction fails with
                // the not-found message.
                var str = assembly.GetManifestResourceStream("Ralnelix.Tek.Core.NationalCodesDB.xsd");
                if (str == null)
                {
                    throw new Exception(Resources.NationalCodesDbNotFound);
                }

                _mDs.ReadXmlSchema(str);
                str.Position = 0;
                str.Close();

                if (!File.Exists(nationalCodesDbXmlFileName))
                {
                    throw new Exception(string.Format(Resources.File_Not_Found, nationalCodesDbXmlFileName));
                }

                _mDs.DataSetName = nationalCodesDbXmlFileName;
                // Clear removes any rows before the file is read, leaving only the table structure
                // defined by the schema.
                _mDs.Clear();
                _mDs.ReadXml(nationalCodesDbXmlFileName);

                var table = _mDs.Tables["NationalCodes"];
                // The NationalCode column becomes the primary key, which the Rows.Find call in
                // GetCountry depends on.
                table.PrimaryKey = new[] { table.Columns["NationalCode"] };
            }
            catch (Exception)
            {
                throw;
            }
        }

        ~NationalCodes()
        {
            Dispose(false);
        }

        public DataTable NationalCodesTable => _mDs.Tables["NationalCodes"];

        public string GetAlrilixPtTemplate(NationalCode code)
        {
            // Enum names use underscores and the table uses hyphens, so a name A_B is compared as
            // A-B. Spaces are removed on both sides, case is ignored, and no match returns null.
            var nationalCode = code.OwnName().Replace("_", "-");
            string result = null;
            var node = _mDs.Tables["NationalCodes"].Rows.Cast<DataRow>()
                .FirstOrDefault(x => x["NationalCode"].ToString().Replace(" ", "").Trim().Equals(nationalCode.Replace(" ", "").Trim(), StringComparison.OrdinalIgnoreCase));
            if (node != null)
            {
                result = node["AlrilixPtTemplate"].ToString();
            }

            return result;
        }

        public string GetCountry(string nationalCode)
        {
            string result = null;
            var dataTable = _mDs.Tables["NationalCodes"];
            // Sets again the key the constructor already set; Find then matches the key without
            // the space removal that GetAlrilixPtTemplate applies.
            dataTable.PrimaryKey = new[] { dataTable.Columns["NationalCode"] };
            var row = dataTable.Rows.Find(nationalCode);

            if (row != null)
            {
                result = row["Country"].ToString();
            }

            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;

            // The finalizer path only marks the object disposed. The DataSet is released only
            // through Dispose(), which leaves _mDs null.
            if (!disposing)
                return;

            _mDs.Dispose();
            _mDs = null;
        }
    }
}
