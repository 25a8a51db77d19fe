// Stand-in for the IEC 61850 client library (namespaces IEC61850.Common and IEC61850.Client),
// which no package registry serves. It holds only what the Test window (ClientForm, RCBForm)
// calls: a TCP connection to an IED and its report control blocks. It speaks a small line
// protocol with the gateway stand-in's IEC 61850 service (stubs/gateway.py), one request line
// and one answer line each:
//   LIST                     -> OK <ref> <ref> ...
//   GET <ref>                -> OK <rptID>\t<datSet>\t<intgPd>\t<trgOps>\t<optFlds>\t<rptEna 0|1>
//   SET <ref>\t<rptID>\t<intgPd>\t<trgOps>\t<optFlds>\t<rptEna 0|1> -> OK
// Any failure is answered "ERR <message>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using IEC61850.Common;

namespace IEC61850.Common
{
    /// <summary>Trigger options of a report control block, in the bit order Report_Form uses.</summary>
    [Flags]
    public enum TriggerOptions
    {
        NONE = 0,
        DATA_CHANGED = 1,
        QUALITY_CHANGED = 2,
        DATA_UPDATE = 4,
        INTEGRITY = 8,
        GI = 16
    }

    /// <summary>Optional fields of a report, in the bit order Report_Form uses.</summary>
    [Flags]
    public enum ReportOptions
    {
        NONE = 0,
        SEQ_NUM = 1,
        TIME_STAMP = 2,
        REASON_FOR_INCLUSION = 4,
        DATA_SET = 8,
        DATA_REFERENCE = 16,
        BUFFER_OVERFLOW = 32,
        ENTRY_ID = 64,
        CONF_REV = 128
    }
}

namespace IEC61850.Client
{
    public class IedConnectionException : Exception
    {
        public IedConnectionException(string message) : base(message) { }
    }

    /// <summary>A connection to an IED's IEC 61850 server.</summary>
    public class IedConnection : IDisposable
    {
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;

        public void Connect(string hostname, int tcpPort)
        {
            client = new TcpClient();
            // Throws SocketException when nothing listens there.
            client.Connect(hostname, tcpPort);
            client.ReceiveTimeout = 3000;
            NetworkStream stream = client.GetStream();
            reader = new StreamReader(stream, Encoding.UTF8);
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>The object references of every report control block the server holds.</summary>
        public List<string> GetReportControlBlockReferences()
        {
            string answer = Request("LIST");
            return new List<string>(answer.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>A block whose values are read with GetRCBValues and written with SetRCBValues.</summary>
        public ReportControlBlock GetReportControlBlock(string objectReference)
        {
            return new ReportControlBlock(this, objectReference);
        }

        internal string Request(string line)
        {
            if (client == null)
            {
                throw new IedConnectionException("Not connected");
            }
            writer.WriteLine(line);
            string answer = reader.ReadLine();
            if (answer == null)
            {
                throw new IedConnectionException("Connection closed by the server");
            }
            if (answer.StartsWith("ERR"))
            {
                throw new IedConnectionException(answer.Substring(3).Trim());
            }
            return answer.Length > 3 ? answer.Substring(3) : "";
        }
    }

    /// <summary>One report control block of the server, with a local copy of its values.</summary>
    public class ReportControlBlock
    {
        private readonly IedConnection connection;
        private readonly string objectReference;
        private string rptId = "";
        private string dataSetReference = "";
        private uint intgPd;
        private TriggerOptions trgOps;
        private ReportOptions optFlds;
        private bool rptEna;

        internal ReportControlBlock(IedConnection connection, string objectReference)
        {
            this.connection = connection;
            this.objectReference = objectReference;
        }

        /// <summary>Reads the block's values from the server into this object.</summary>
        public void GetRCBValues()
        {
            string[] values = connection.Request("GET " + objectReference).Split('\t');
            if (values.Length != 6)
            {
                throw new IedConnectionException("Bad answer for " + objectReference);
            }
            rptId = values[0];
            dataSetReference = values[1];
            intgPd = uint.Parse(values[2]);
            trgOps = (TriggerOptions)int.Parse(values[3]);
            optFlds = (ReportOptions)int.Parse(values[4]);
            rptEna = values[5] == "1";
        }

        /// <summary>Writes this object's values to the block on the server.</summary>
        public void SetRCBValues()
        {
            connection.Request("SET " + objectReference + "\t" + rptId + "\t" + intgPd + "\t" + (int)trgOps + "\t"
                + (int)optFlds + "\t" + (rptEna ? "1" : "0"));
        }

        public string GetObjectReference() { return objectReference; }
        public string GetRptId() { return rptId; }
        public void SetRptId(string value) { rptId = value; }
        public string GetDataSetReference() { return dataSetReference; }
        public uint GetIntgPd() { return intgPd; }
        public void SetIntgPd(uint value) { intgPd = value; }
        public TriggerOptions GetTrgOps() { return trgOps; }
        public void SetTrgOps(TriggerOptions value) { trgOps = value; }
        public ReportOptions GetOptFlds() { return optFlds; }
        public void SetOptFlds(ReportOptions value) { optFlds = value; }
        public bool GetRptEna() { return rptEna; }
        public void SetRptEna(bool value) { rptEna = value; }
    }
}
