using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Config_Utility.Page;
using Tomlet.Models;

namespace Config_Utility
{
    /// <summary>
    /// Builds the tables of the gateway's GatewayConfig.toml, in the layout Form1.ParseTomlFile
    /// reads back.
    /// </summary>
    public static class DBMaker
    {
        /// <summary>[IEC61850_server]: the gateway's own address, port, IED and LD names.</summary>
        public static TomlTable ServerTable(string address, int port, string iedName, string ldName)
        {
            TomlTable table = new TomlTable();
            table.Put("IEC61850_address", address, false);
            table.Put("IEC61850_port", port, false);
            table.Put("IEDName", iedName, false);
            table.Put("LDName", ldName, false);
            return table;
        }

        /// <summary>
        /// One [[IEC61850_LogicNode]]: the node's name parts and one one-element array per grid row
        /// in each of DataObject, DataObjectName, MappingModbus and DOUnit.
        /// </summary>
        public static TomlTable LogicNodeTable(DataRow logicNode, DataGridView objects)
        {
            List<string[]> dataObject = new List<string[]>();
            List<string[]> dataObjectName = new List<string[]>();
            List<string[]> mappingModbus = new List<string[]>();
            List<string[]> doUnit = new List<string[]>();
            foreach (DataGridViewRow row in objects.Rows)
            {
                string sub = row.Cells["sub"].Value.ToString();
                // ParseTomlFile adds an object on its "phsA.mag", "phsAB.mag", "c1.mag", "actVal"
                // or "stVal" row, or on a name without a dot. The single row of an MV or APC
                // object is therefore written as the bare DOType.
                string name = row.Cells["DOType"].Value.ToString();
                if (sub != "mag" && sub != "mxVal")
                {
                    name += "." + sub;
                }
                dataObject.Add(new[] { name });
                dataObjectName.Add(new[] { row.Cells["DOName"].Value.ToString() });
                mappingModbus.Add(new[] { (row.Cells["MappingModbus"].Value ?? "").ToString() });
                doUnit.Add(new[] { (row.Cells["DOUnit"].Value ?? "").ToString() });
            }

            TomlTable table = new TomlTable();
            table.Put("Prefix", logicNode["Prefix"].ToString(), false);
            table.Put("LN", logicNode["LN_Name"].ToString(), false);
            table.Put("Instance", logicNode["Instance"].ToString(), false);
            table.Put("DataObject", dataObject, false);
            table.Put("DataObjectName", dataObjectName, false);
            table.Put("MappingModbus", mappingModbus, false);
            table.Put("DOUnit", doUnit, false);
            return table;
        }

        /// <summary>
        /// The single [[IEC61850_DataSet]]: every data set as its name followed by
        /// "LogicNode$FC$doName[$daName parts]", and every report by position (name, rptID, confRev,
        /// datSet, TrgOps, OptFields, bufTime, intgPd).
        /// </summary>
        public static TomlTable DataSetTable(List<DataGridView> dataSets, DataTable reports)
        {
            List<List<string>> datasets = new List<List<string>>();
            foreach (DataGridView dataSet in dataSets)
            {
                List<string> entries = new List<string> { dataSet.Name };
                foreach (DataGridViewRow row in dataSet.Rows)
                {
                    string entry = row.Cells["Prefix"].Value.ToString() + row.Cells["lnClass"].Value.ToString() + row.Cells["lnInst"].Value.ToString()
                        + "$" + row.Cells["fc"].Value.ToString() + "$" + row.Cells["doName"].Value.ToString();
                    string daName = row.Cells["daName"].Value.ToString();
                    if (daName != "ALL")
                    {
                        entry += "$" + daName.Replace('.', '$');
                    }
                    entries.Add(entry);
                }
                datasets.Add(entries);
            }

            List<string[]> ubReports = new List<string[]>();
            foreach (DataRow report in reports.Rows)
            {
                // confRev 1 and bufTime 0 are the values CreateICD writes for every report.
                ubReports.Add(new[] { report["name"].ToString(), report["rptID"].ToString(), "1", report["datSet"].ToString(),
                    report["TrgOps"].ToString(), report["OptFields"].ToString(), "0", report["intgPd"].ToString() });
            }

            TomlTable table = new TomlTable();
            table.Put("datasets", datasets, false);
            table.Put("ubReports", ubReports, false);
            return table;
        }

        /// <summary>
        /// One [[IEC61850_server_connection]]: the slave's connection and its polling commands by
        /// function, each as [start, length, polling time], with the unit and format of register
        /// commands in the same order.
        /// </summary>
        public static TomlTable ConnectionTable(string name, Modbus_Page slave)
        {
            string[] polling = { "polling_coils", "polling_discreteInputs", "polling_holdingRegisters", "polling_inputRegisters" };
            List<int[]>[] commands = new List<int[]>[4];
            List<string[]>[] units = new List<string[]>[4];
            List<string[]>[] formats = new List<string[]>[4];
            for (int i = 0; i < 4; i++)
            {
                commands[i] = new List<int[]>();
                units[i] = new List<string[]>();
                formats[i] = new List<string[]>();
            }
            foreach (DataRow command in slave.Modbus_Cmd_table.Rows)
            {
                int function = int.Parse(command["Function"].ToString()) - 1;
                commands[function].Add(new[] { int.Parse(command["Start Address"].ToString()), int.Parse(command["Length"].ToString()),
                    int.Parse(command["Polling time (ms)"].ToString()) });
                units[function].Add(new[] { command["Unit"].ToString() });
                formats[function].Add(new[] { command["Format"].ToString() });
            }

            TomlTable table = new TomlTable();
            table.Put("name", name, false);
            table.Put("Modbus_slave_address", (int)slave.MBSlave_ID, false);
            table.Put("Modbus_address", slave.MBSlave_IP, false);
            table.Put("Modbus_port", slave.MBSlave_Port, false);
            table.Put("Clear0", slave.Clear0.ToString(), false);
            for (int i = 0; i < 4; i++)
            {
                table.Put(polling[i], commands[i], false);
            }
            table.Put("Unit_holdingRegisters", units[2], false);
            table.Put("Format_holdingRegisters", formats[2], false);
            table.Put("Unit_inputRegisters", units[3], false);
            table.Put("Format_inputRegisters", formats[3], false);
            return table;
        }
    }
}
