// Stand-in for the Brother b-PAC COM SDK (type library "bpac"), which needs Windows and a printer.
// DocumentClass is a plain managed class: it prints nothing and records each job instead.
// A template here is a text file that names the label's objects, one per line; Open fails for a
// missing file and GetObject gives null for a name the template does not hold, as b-PAC does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace bpac
{
    public enum PrintOptionConstants
    {
        bpoDefault = 0
    }

    public interface IObject
    {
        string Text { get; set; }
    }

    public interface IDocument
    {
        bool Open(string filePath);
        bool SetPrinter(string printerName, bool fitPage);
        IObject GetObject(string name);
        bool StartPrint(string docName, PrintOptionConstants option);
        bool PrintOut(int copyCount, PrintOptionConstants option);
        bool EndPrint();
        bool Close();
    }

    [ComImport, Guid("B940C105-7F01-46FE-BF41-E040B9BDA83D"), CoClass(typeof(DocumentClass))]
    public interface Document : IDocument
    {
    }

    public interface IPrintEvents
    {
        void Printed(int nJobCount, object data);
    }

    public delegate void IPrintEvents_PrintedEventHandler(int nJobCount, object data);

    public interface IPrintEvents_Event
    {
        event IPrintEvents_PrintedEventHandler Printed;
    }

    internal sealed partial class IPrintEvents_EventProvider
    {
        event IPrintEvents_PrintedEventHandler IPrintEvents_Event.Printed
        {
            add { add_Printed(value); }
            remove { remove_Printed(value); }
        }
    }

    /// <summary>One printed label: the printer, the object texts and the number of copies.</summary>
    public class PrintJob
    {
        public string Printer;
        public Dictionary<string, string> Texts;
        public int Copies;
    }

    public class DocumentClass : Document
    {
        private class LabelObject : IObject
        {
            public string Text { get; set; }
        }

        /// <summary>The jobs printed so far, oldest first.</summary>
        public static readonly List<PrintJob> Jobs = new List<PrintJob>();

        private Dictionary<string, LabelObject> _objects;
        private string _printer;
        private bool _printing;

        public bool Open(string filePath)
        {
            if (!File.Exists(filePath))
                return false;

            _objects = File.ReadAllLines(filePath).Where(line => line.Trim().Length > 0).ToDictionary(line => line.Trim(), line => new LabelObject { Text = "" });
            return true;
        }

        public bool SetPrinter(string printerName, bool fitPage)
        {
            _printer = printerName;
            return true;
        }

        public IObject GetObject(string name)
        {
            LabelObject labelObject = null;
            if (_objects != null)
                _objects.TryGetValue(name, out labelObject);
            return labelObject;
        }

        public bool StartPrint(string docName, PrintOptionConstants option)
        {
            _printing = _objects != null;
            return _printing;
        }

        public bool PrintOut(int copyCount, PrintOptionConstants option)
        {
            if (!_printing)
                return false;

            lock (Jobs)
                Jobs.Add(new PrintJob { Printer = _printer, Copies = copyCount, Texts = _objects.ToDictionary(o => o.Key, o => o.Value.Text) });
            return true;
        }

        public bool EndPrint()
        {
            _printing = false;
            return true;
        }

        public bool Close()
        {
            _objects = null;
            return true;
        }
    }
}
