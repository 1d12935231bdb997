// Stand-in for the vendor's ElvoNexSync web service (which can't be had here): a small SOAP 1.1
// server on localhost answering the calls the service's web-reference proxy makes. Drug codings
// (a page at a time) and terminology entries are read from the tab-separated files beside it on
// every request. CheckSupport is a support-licence check: this stand-in always refuses it by
// returning no dates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ElvoNexSync
{
    class Program
    {
        const int PageSize = 3;
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static string _dataFolder;

        /// <summary>
        /// Arguments: the prefix to listen on (default http://localhost:10236/) and the folder of
        /// the data files (default: beside the program).
        /// </summary>
        static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://localhost:10236/";
            _dataFolder = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("ElvoNexSync stand-in listening on " + prefix);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            XElement result;
            switch (call.Name.LocalName)
            {
                case "CheckSupport":
                    result = null;
                    break;
                case "GetDrugCoding":
                    var page = (int)call.Element(Tempuri + "page");
                    result = new XElement(Tempuri + "GetDrugCodingResult", new XElement(Tempuri + "DrugCodings",
                        Rows("DrugCodings.tsv").Skip((page - 1) * PageSize).Take(PageSize).Select(row => new XElement(Tempuri + "DrugCoding", row))));
                    break;
                case "GetMedicationTerminology":
                    result = new XElement(Tempuri + "GetMedicationTerminologyResult",
                        Rows("Terminology.tsv").Select(row => new XElement(Tempuri + "MedicationTerminology", row)));
                    break;
                default:
                    throw new InvalidOperationException("Unknown call " + call.Name.LocalName);
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Tempuri + (call.Name.LocalName + "Response"), result)));
            var body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The rows of a data file, each as one element per non-empty field named by the header.
        /// </summary>
        static IEnumerable<XElement[]> Rows(string file)
        {
            var lines = File.ReadAllLines(Path.Combine(_dataFolder, file), Encoding.UTF8).Where(l => l.Trim().Length > 0).ToList();
            var header = lines[0].Split('\t');
            return lines.Skip(1).Select(line => line.Split('\t')
                .Select((value, i) => new { name = header[i], value })
                .Where(field => field.value.Length > 0)
                .Select(field => new XElement(Tempuri + field.name, field.value)).ToArray());
        }
    }
}
