/*
 * Builds an IEC 61850 SCL document in memory with XmlDocument and saves it as
 * Gateway_Configuration/Gateway.icd. The Communication and IED sections take the address from
 * Gateway_IP and Gateway_Port and the IED name from TB_GatewayName. The single logical device gets
 * an LLN0 holding one DataSet per grid in the static DataSet list and one ReportControl per
 * Report_Table row. It also gets one LN per LN_table row, paired by index with the tab pages of
 * tabControl2. DataTypeTemplates then adds an LNodeType for each of those nodes, plus fixed
 * DOType, DAType and EnumType definitions. The small Set* helpers each append one element; several
 * hand the new element back through a ref parameter so that the calls after them attach to it.
 */
namespace Config_Utility
{
	using System;
	using System.Data;
	using System.Net.NetworkInformation;
	using System.Windows.Forms;
	using IEC61850.Client;
	using IEC61850.Common;
	using Renci.SshNet;
	using Renci.SshNet.Common;
	using Tomlet;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Linq;

	partial class Form1
	{
		/// <summary>
		/// Needs a successful Apply first, since Gateway_IP is empty and Gateway_Port is 0 until
		/// then. It also needs tabControl2 to hold one grid page per LN_table row in the same
		/// order, because both LN loops select page xx for row xx. Any exception from a cell, a
		/// parse or the save is not caught here and passes to the caller.
		/// </summary>
		private void CreateICD()
		{
			// xx walks LN_table rows and yy walks grid or table rows. Both are reused by several
			// loops, and each for statement resets them.
			int xx = 0,yy=0;
			string classType;
			XmlDocument xmlDoc = new XmlDocument();
			// The declaration is appended before the root, so it is written first. XmlDocument
			// accepts only one root element, which is SCL.
			xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));

			// main tag <SCL>
			XmlElement xmlMainTag = xmlDoc.CreateElement("SCL");
			xmlMainTag.SetAttribute("revision", "B");
			xmlMainTag.SetAttribute("version", "2007");
			xmlMainTag.SetAttribute("xmlns", "http://www.iec.ch/61850/2003/SCL");
			// schemaLocation is created in the XML Schema instance namespace with the xsi prefix.
			// The xmlns:xsi attribute set just after it declares that same prefix on the root.
			XmlAttribute attribute = xmlDoc.CreateAttribute("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
			attribute.Value = "http://www.iec.ch/61850/2003/SCL SCL.xsd";
			xmlMainTag.Attributes.Append(attribute);
			xmlMainTag.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// add main section to xml document
			xmlDoc.AppendChild(xmlMainTag);
			
			XmlElement xmlHeader = xmlDoc.CreateElement("Header");
			// The header carries a fixed id and toolID, and empty version and revision strings.
			xmlHeader.SetAttribute("id", "ICD");
			xmlHeader.SetAttribute("version", "");
			xmlHeader.SetAttribute("revision", "");
			xmlHeader.SetAttribute("toolID", "Config_Utility");
			xmlHeader.SetAttribute("nameStructure", "IEDName");
			xmlMainTag.AppendChild(xmlHeader);

		

			// One SubNetwork with one ConnectedAP. Its apName P1 must equal the AccessPoint name
			// written under the IED below, and its iedName comes from the same text box as the IED
			// name, so the two stay equal.
			XmlElement xmlCommunication = xmlDoc.CreateElement("Communication");
			xmlMainTag.AppendChild(xmlCommunication);
			XmlElement xmlSubNetwork = xmlDoc.CreateElement("SubNetwork");
			xmlSubNetwork.SetAttribute("name", "NONE");
			xmlSubNetwork.SetAttribute("type", "8-MMS");
			xmlCommunication.AppendChild(xmlSubNetwork);
			XmlElement xmlConnectedAP = xmlDoc.CreateElement("ConnectedAP");
			xmlConnectedAP.SetAttribute("iedName", TB_GatewayName.Text);
			xmlConnectedAP.SetAttribute("apName", "P1");
			xmlSubNetwork.AppendChild(xmlConnectedAP);
			XmlElement xmlAddress = xmlDoc.CreateElement("Address");
			xmlConnectedAP.AppendChild(xmlAddress);
			XmlElement xmlP = xmlDoc.CreateElement("P");
			xmlP.SetAttribute("type", "IP");
			// The IP address is the dotted string that Apply stored. The OSI selectors that follow
			// are fixed, and the TCP port is Gateway_Port written in decimal, for example 102
			// becomes "102".
			xmlP.InnerText = Gateway_IP;
			xmlAddress.AppendChild(xmlP);
			XmlElement xmlP1 = xmlDoc.CreateElement("P");
			xmlP1.SetAttribute("type", "OSI-TSEL");
			xmlP1.InnerText = "0001";
			xmlAddress.AppendChild(xmlP1);
			XmlElement xmlP2 = xmlDoc.CreateElement("P");
			xmlP2.SetAttribute("type", "OSI-SSEL");
			xmlP2.InnerText = "0001";
			xmlAddress.AppendChild(xmlP2);
			XmlElement xmlP3 = xmlDoc.CreateElement("P");
			xmlP3.SetAttribute("type", "OSI-PSEL");
			xmlP3.InnerText = "00000001";
			xmlAddress.AppendChild(xmlP3);
			XmlElement xmlP4 = xmlDoc.CreateElement("P");
			xmlP4.SetAttribute("type", "IP-TCP-PORT");
			xmlP4.InnerText = Gateway_Port.ToString();
			xmlAddress.AppendChild(xmlP4);

			XmlElement xmlIED = xmlDoc.CreateElement("IED");
			xmlIED.SetAttribute("name", TB_GatewayName.Text);
			xmlMainTag.AppendChild(xmlIED);
			// Services lists fixed capabilities and limits. Nothing in this method checks them
			// against the data, so more DataSet grids than ConfDataSet max or more reports than
			// ConfReportControl max are still written.
			XmlElement xmlServices = xmlDoc.CreateElement("Services");
			xmlIED.AppendChild(xmlServices);
			XmlElement xmlDynAssociation = xmlDoc.CreateElement("DynAssociation");
			xmlServices.AppendChild(xmlDynAssociation);
			XmlElement xmlGetDirectory = xmlDoc.CreateElement("GetDirectory");
			xmlServices.AppendChild(xmlGetDirectory);
			XmlElement xmlGetDataObjectDefinition = xmlDoc.CreateElement("GetDataObjectDefinition");
			xmlServices.AppendChild(xmlGetDataObjectDefinition);
			XmlElement xmlDataObjectDirectory = xmlDoc.CreateElement("DataObjectDirectory");
			xmlServices.AppendChild(xmlDataObjectDirectory);
			XmlElement xmlGetDataSetValue = xmlDoc.CreateElement("GetDataSetValue");
			xmlServices.AppendChild(xmlGetDataSetValue);
			XmlElement xmlSetDataSetValue = xmlDoc.CreateElement("SetDataSetValue");
			xmlServices.AppendChild(xmlSetDataSetValue);
			XmlElement xmlDataSetDirectory = xmlDoc.CreateElement("DataSetDirectory");
			xmlServices.AppendChild(xmlDataSetDirectory);
			XmlElement xmlConfDataSet = xmlDoc.CreateElement("ConfDataSet");
			xmlConfDataSet.SetAttribute("max", "10");
			xmlConfDataSet.SetAttribute("modify", "false");
			xmlServices.AppendChild(xmlConfDataSet);
			XmlElement xmlDynDataSet = xmlDoc.CreateElement("DynDataSet");
			xmlDynDataSet.SetAttribute("max", "42");
			xmlServices.AppendChild(xmlDynDataSet);
			XmlElement xmlReadWrite = xmlDoc.CreateElement("ReadWrite");
			xmlServices.AppendChild(xmlReadWrite);
			XmlElement xmlConfReportControl = xmlDoc.CreateElement("ConfReportControl");
			xmlConfReportControl.SetAttribute("max", "100");
			xmlServices.AppendChild(xmlConfReportControl);
			XmlElement xmlGetCBValues = xmlDoc.CreateElement("GetCBValues");
			xmlServices.AppendChild(xmlGetCBValues);
			XmlElement xmlReportSettings = xmlDoc.CreateElement("ReportSettings");
			xmlReportSettings.SetAttribute("cbName", "Conf");
			xmlReportSettings.SetAttribute("datSet", "Conf");
			xmlReportSettings.SetAttribute("rptID", "Conf");
			xmlReportSettings.SetAttribute("optFields", "Dyn");
			xmlReportSettings.SetAttribute("bufTime", "Conf");
			xmlReportSettings.SetAttribute("trgOps", "Dyn");
			xmlReportSettings.SetAttribute("intgPd", "Dyn");
			xmlServices.AppendChild(xmlReportSettings);
			XmlElement xmlConfLNs = xmlDoc.CreateElement("ConfLNs");
			xmlConfLNs.SetAttribute("fixPrefix", "true");
			xmlConfLNs.SetAttribute("fixLnInst", "true");
			xmlServices.AppendChild(xmlConfLNs);
			// AccessPoint P1 holds a Server with authentication none and one LDevice, inst MYLD.
			// Every FCDA below writes the same literal as ldInst, so changing one means changing
			// both.
			XmlElement xmlAccessPoint = xmlDoc.CreateElement("AccessPoint");
			xmlAccessPoint.SetAttribute("name", "P1");
			xmlIED.AppendChild(xmlAccessPoint);
			XmlElement xmlServer = xmlDoc.CreateElement("Server");
			xmlAccessPoint.AppendChild(xmlServer);
			XmlElement xmlAuthentication = xmlDoc.CreateElement("Authentication");
			xmlAuthentication.SetAttribute("none", "true");
			xmlServer.AppendChild(xmlAuthentication);
			XmlElement xmlLDevice = xmlDoc.CreateElement("LDevice");
			xmlLDevice.SetAttribute("inst", "MYLD");
			xmlServer.AppendChild(xmlLDevice);
			XmlElement xmlLN0 = xmlDoc.CreateElement("LN0");
			// lnType LLN01 must match the LNodeType id written in DataTypeTemplates. All DataSet,
			// ReportControl and DOI elements for LLN0 are appended to this element.
			xmlLN0.SetAttribute("lnClass", "LLN0");
			xmlLN0.SetAttribute("lnType", "LLN01");
			xmlLN0.SetAttribute("inst", "");
			xmlLDevice.AppendChild(xmlLN0);

			// Reassigned to a fresh DataSet element for each grid, so each grid's FCDA rows go
			// into its own set.
			XmlElement xmlDataSet;

			// The set is named from the grid's Name property, not from any cell. Each row must
			// have non-null lnClass, lnInst, Prefix, doName, fc and daName cells, because
			// Value.ToString() on a null cell value throws and ends the method.
			foreach(DataGridView DGV in DataSet)
			{
				xmlDataSet = xmlDoc.CreateElement("DataSet");
				xmlDataSet.SetAttribute("name", DGV.Name);
				xmlLN0.AppendChild(xmlDataSet);

				for(yy = 0; yy < DGV.Rows.Count; yy++)
				{
					XmlElement xmlFCDA = xmlDoc.CreateElement("FCDA");
					xmlFCDA.SetAttribute("ldInst", "MYLD");
					xmlFCDA.SetAttribute("lnClass", DGV.Rows[yy].Cells["lnClass"].Value.ToString());
					xmlFCDA.SetAttribute("lnInst", DGV.Rows[yy].Cells["lnInst"].Value.ToString());
					xmlFCDA.SetAttribute("prefix", DGV.Rows[yy].Cells["Prefix"].Value.ToString());
					xmlFCDA.SetAttribute("doName", DGV.Rows[yy].Cells["doName"].Value.ToString());
					xmlFCDA.SetAttribute("fc", DGV.Rows[yy].Cells["fc"].Value.ToString());
					// daName "ALL" means the whole data object. The attribute is left out, so the
					// FCDA covers every attribute of that object under the given fc. ParseTomlFile
					// passes "ALL" for dataset entries with three parts.
					if(DGV.Rows[yy].Cells["daName"].Value.ToString() != "ALL")
					{
						xmlFCDA.SetAttribute("daName", DGV.Rows[yy].Cells["daName"].Value.ToString());
					}
					xmlDataSet.AppendChild(xmlFCDA);
				}
			}
			// A fixed unbuffered report control named URCB. It has every trigger and optional
			// field off and no datSet, and it is written before the reports taken from
			// Report_Table.
			XmlElement xmlReportControl = xmlDoc.CreateElement("ReportControl");
			xmlReportControl.SetAttribute("name", "URCB");
			xmlReportControl.SetAttribute("rptID", "IEDMYLD/LLN0$RP$URCB");
			xmlReportControl.SetAttribute("buffered", "false");
			xmlReportControl.SetAttribute("bufTime", "0");
			xmlReportControl.SetAttribute("intgPd", "0");
			xmlReportControl.SetAttribute("confRev", "0");
			xmlReportControl.SetAttribute("indexed", "false");
			xmlLN0.AppendChild(xmlReportControl);
			XmlElement xmlTrgOps = xmlDoc.CreateElement("TrgOps");
			xmlTrgOps.SetAttribute("dchg", "false");
			xmlTrgOps.SetAttribute("qchg", "false");
			xmlTrgOps.SetAttribute("dupd", "false");
			xmlTrgOps.SetAttribute("period", "false");
			xmlReportControl.AppendChild(xmlTrgOps);
			XmlElement xmlOptFields = xmlDoc.CreateElement("OptFields");
			xmlOptFields.SetAttribute("seqNum", "false");
			xmlOptFields.SetAttribute("timeStamp", "false");
			xmlOptFields.SetAttribute("dataSet", "false");
			xmlOptFields.SetAttribute("reasonCode", "false");
			xmlOptFields.SetAttribute("dataRef", "false");
			xmlOptFields.SetAttribute("entryID", "false");
			xmlOptFields.SetAttribute("configRef", "false");
			xmlReportControl.AppendChild(xmlOptFields);
 
			// This RptEnabled has no max attribute. The per-report ones below set max to 1.
			XmlElement xmlRptEnabled = xmlDoc.CreateElement("RptEnabled");
			xmlReportControl.AppendChild(xmlRptEnabled);



			// One ReportControl per Report_Table row, always with confRev 1, unbuffered, bufTime 0
			// and not indexed. Name, rptID, datSet and intgPd are copied as text without checks,
			// so datSet should name one of the DataSet elements written above.
			for(yy = 0; yy < Report_Table.Rows.Count; yy++)
			{
				byte TrgOpsRead = 0;
				byte OptFieldsRead = 0;
				// report control element

				xmlReportControl = xmlDoc.CreateElement("ReportControl");
				DataRow row = Report_Table.Rows[yy];
				xmlReportControl.SetAttribute("name", row["name"].ToString());
				xmlReportControl.SetAttribute("rptID", row["rptID"].ToString());
				xmlReportControl.SetAttribute("datSet", row["datSet"].ToString());
				xmlReportControl.SetAttribute("intgPd", row["intgPd"].ToString());
				xmlReportControl.SetAttribute("confRev", "1");
				xmlReportControl.SetAttribute("buffered", "false");
				xmlReportControl.SetAttribute("bufTime", "0");
				xmlReportControl.SetAttribute("indexed", "false");
				xmlLN0.AppendChild(xmlReportControl);

				// TrgOps holds a decimal byte. byte.Parse throws on empty text, on non-digits or
				// on values above 255, and that ends CreateICD. Bits 0 to 4 give dchg, qchg, dupd,
				// period and gi, and bits 5 to 7 are ignored. For example, 25 (0x19) sets dchg,
				// period and gi true and the other two false.
				TrgOpsRead = byte.Parse(row["TrgOps"].ToString());
				// Same parse rules as TrgOps. Bits 0 to 7 map in order to seqNum, timeStamp,
				// reasonCode, dataSet, dataRef, bufOvfl, entryID and configRef, the order of the
				// Report_Form check boxes. For example, 5 (0x05) turns on seqNum and reasonCode
				// only.
				OptFieldsRead = byte.Parse(row["OptFields"].ToString());

				// Each bit is shifted down and masked with 0x01. Every TrgOps element therefore
				// carries all five attributes, either true or false.
				xmlTrgOps = xmlDoc.CreateElement("TrgOps");
				if((TrgOpsRead & 0x01) == 0x01)
				{
					xmlTrgOps.SetAttribute("dchg", "true");
				}
				else
				{
					xmlTrgOps.SetAttribute("dchg", "false");
				}

				if(((TrgOpsRead >> 1) & 0x01) == 0x01)
				{
					xmlTrgOps.SetAttribute("qchg", "true");
				}
				else
				{
					xmlTrgOps.SetAttribute("qchg", "false");
				}

				if(((TrgOpsRead >> 2) & 0x01) == 0x01)
				{
					xmlTrgOps.SetAttribute("dupd", "true");
				}
				else
				{
					xmlTrgOps.SetAttribute("dupd", "false");
				}

				if(((TrgOpsRead >> 3) & 0x01) == 0x01)
				{
					xmlTrgOps.SetAttribute("period", "true");
				}
				else
				{
					xmlTrgOps.SetAttribute("period", "false");
				}

				if(((TrgOpsRead >> 4) & 0x01) == 0x01)
				{
					xmlTrgOps.SetAttribute("gi", "true");
				}
				else
				{
					xmlTrgOps.SetAttribute("gi", "false");
				}

				xmlReportControl.AppendChild(xmlTrgOps);
				// All OptFields attributes except bufOvfl start as false, and every one is then
				// overwritten by the bit tests below. bufOvfl is written only by those tests.
				xmlOptFields = xmlDoc.CreateElement("OptFields");
				xmlOptFields.SetAttribute("seqNum", "false");
				xmlOptFields.SetAttribute("timeStamp", "false");
				xmlOptFields.SetAttribute("dataSet", "false");
				xmlOptFields.SetAttribute("reasonCode", "false");
				xmlOptFields.SetAttribute("dataRef", "false");
				xmlOptFields.SetAttribute("entryID", "false");
				xmlOptFields.SetAttribute("configRef", "false");

				if((OptFieldsRead & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("seqNum", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("seqNum", "false");
				}

				if(((OptFieldsRead >> 1) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("timeStamp", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("timeStamp", "false");
				}

				// dataSet is bit 3 (value 8) and reasonCode is bit 2 (value 4). These two tests
				// are written out of bit order, but they follow the bit mapping given above.
				if(((OptFieldsRead >> 3) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("dataSet", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("dataSet", "false");
				}

				if(((OptFieldsRead >> 2) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("reasonCode", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("reasonCode", "false");
				}

				if(((OptFieldsRead >> 4) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("dataRef", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("dataRef", "false");
				}

				if(((OptFieldsRead >> 5) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("bufOvfl", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("bufOvfl", "false");
				}

				if(((OptFieldsRead >> 6) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("entryID", "true");
				}
				else
				{
					xmlOptFields.SetAttribute("entryID", "false");
				}

				if(((OptFieldsRead >> 7) & 0x01) == 0x01)
				{
					xmlOptFields.SetAttribute("configRef", "true");
				}
				else	
				{
					xmlOptFields.SetAttribute("configRef", "false");
				}

				xmlReportControl.AppendChild(xmlOptFields);
				// Unlike the fixed URCB, each report taken from the table allows one client at a
				// time through max 1.
				xmlRptEnabled = xmlDoc.CreateElement("RptEnabled");
				xmlRptEnabled.SetAttribute("max", "1");
				xmlReportControl.AppendChild(xmlRptEnabled);
			}
			
		

			/*LLN - DOI*/
			XmlElement xmlDOI = xmlDoc.CreateElement("DOI");
			// The DOI created just above only gives xmlDOI a starting value. SetDOI replaces it
			// with the appended Mod DOI, and the SetDAI call that follows fills that DOI.
			SetDOI(ref xmlDoc, ref xmlLN0, "Mod", ref xmlDOI);
			SetDAI(ref xmlDoc, ref xmlDOI, "ctlModel", "status-only");

			SetDOI(ref xmlDoc, ref xmlLN0, "NamePlt", ref xmlDOI);
			// NamePlt values are fixed literals. SetDAI writes them as text only, whatever the
			// bType of the matching DA.
			SetDAI(ref xmlDoc, ref xmlDOI, "vendor", "myVendor");
			SetDAI(ref xmlDoc, ref xmlDOI, "swRev", "3.0");
			SetDAI(ref xmlDoc, ref xmlDOI, "configRev", "2.0");
			SetDAI(ref xmlDoc, ref xmlDOI, "d", "this is a  description");
			SetDAI(ref xmlDoc, ref xmlDOI, "ldNs", "IEC 61850-7-4:2003");

			XmlElement xmlLN = xmlDoc.CreateElement("LN");
			// For each LN_table row, lnType is Prefix + LN_Name + Instance. For example, "Q1",
			// "GGIO" and "2" give "Q1GGIO2". The templates loop below builds the LNodeType id the
			// same way, so both loops must join the parts identically.
			for(xx = 0; xx < LN_table.Rows.Count; xx++)
			{
				string Prefix_Read = LN_table.Rows[xx]["Prefix"].ToString();
				string LN_Name_Read = LN_table.Rows[xx]["LN_Name"].ToString();
				string Instance_Read = LN_table.Rows[xx]["Instance"].ToString();

				xmlLN = xmlDoc.CreateElement("LN");
				xmlLN.SetAttribute("lnClass", LN_Name_Read);
				xmlLN.SetAttribute("lnType", Prefix_Read + LN_Name_Read + Instance_Read);
				xmlLN.SetAttribute("inst", Instance_Read);
				xmlLDevice.AppendChild(xmlLN);
				SetDOI(ref xmlDoc, ref xmlLN, "Mod", ref xmlDOI);
				SetDAI(ref xmlDoc, ref xmlDOI, "ctlModel", "status-only");

				// Setting SelectedIndex switches the visible tab as a side effect, so after the
				// loop the last LN tab is shown. The cast needs the first control of that page to
				// be a DataGridView, or it throws.
				tabControl2.SelectedIndex = xx;
				DataGridView DGV = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];
				for(yy = 0; yy < DGV.Rows.Count; yy++)
				{
					// Get_ObjectType maps the DOType cell to a class name, and "ERR" for an
					// unknown name matches no branch. SPC and APC rows always get a DOI with
					// ctlModel direct-with-enhanced-security. DPC rows get one only when their sub
					// cell is stVal.
					classType = Get_ObjectType(DGV.Rows[yy].Cells["DOType"].Value.ToString());
					if(classType == "SPC" || classType == "APC")
					{
						SetDOI(ref xmlDoc, ref xmlLN, DGV.Rows[yy].Cells["DOName"].Value.ToString(), ref xmlDOI);
						SetDAI(ref xmlDoc, ref xmlDOI, "ctlModel", "direct-with-enhanced-security");
					}
					else if(classType == "DPC" && (DGV.Rows[yy].Cells["sub"].Value.ToString() == "stVal"))
					{
						SetDOI(ref xmlDoc, ref xmlLN, DGV.Rows[yy].Cells["DOName"].Value.ToString(), ref xmlDOI);
						SetDAI(ref xmlDoc, ref xmlDOI, "ctlModel", "direct-with-enhanced-security");
					}

				}
			}
			// LPHD instance 1 is appended after every user LN. Its lnType LPHD1 matches the
			// LNodeType id written below.
			xmlLN = xmlDoc.CreateElement("LN");
			xmlLN.SetAttribute("lnClass", "LPHD");
			xmlLN.SetAttribute("lnType", "LPHD1");
			xmlLN.SetAttribute("inst", "1");
			xmlLDevice.AppendChild(xmlLN);
			SetDOI(ref xmlDoc, ref xmlLN, "PhyNam", ref xmlDOI);
			SetDAI(ref xmlDoc, ref xmlDOI, "vendor", "MyVendor");


			// DataTypeTemplates is appended after the IED, so it follows it in the file. Each
			// SetDO type here, such as LLN0_Mod, must equal a DOType id defined further down in
			// this method.
			XmlElement xmlDataTypeTemplates = xmlDoc.CreateElement("DataTypeTemplates");
			xmlMainTag.AppendChild(xmlDataTypeTemplates);
			XmlElement xmlLNodeType = xmlDoc.CreateElement("LNodeType");
			xmlLNodeType.SetAttribute("id", "LLN01");
			xmlLNodeType.SetAttribute("lnClass", "LLN0");
			xmlDataTypeTemplates.AppendChild(xmlLNodeType);
			SetDO(ref xmlDoc, ref xmlLNodeType, "Mod", "LLN0_Mod");
			SetDO(ref xmlDoc, ref xmlLNodeType, "Beh", "LLN0_Beh");
			SetDO(ref xmlDoc, ref xmlLNodeType, "Health", "LLN0_Health");
			SetDO(ref xmlDoc, ref xmlLNodeType, "NamePlt", "LLN0_NamePlt");

			xmlLNodeType = xmlDoc.CreateElement("LNodeType");
			xmlLNodeType.SetAttribute("id", "LPHD1");
			xmlLNodeType.SetAttribute("lnClass", "LPHD");
			xmlDataTypeTemplates.AppendChild(xmlLNodeType);
			SetDO(ref xmlDoc, ref xmlLNodeType, "PhyHealth", "LPHD_PhyHealth");
			SetDO(ref xmlDoc, ref xmlLNodeType, "Proxy", "LPHD_Proxy");
			SetDO(ref xmlDoc, ref xmlLNodeType, "PhyNam", "LPHD_PhyNam");
			

			
			// For each LN_table row, this adds an LNodeType whose id equals that LN's lnType. It
			// holds Mod, Beh and Health from the Other_ types, then DOs from the row's grid, read
			// from the same tab page index as above.
			for(xx = 0; xx < LN_table.Rows.Count; xx++)
			{
				string Prefix_Read = LN_table.Rows[xx]["Prefix"].ToString();
				string LN_Name_Read = LN_table.Rows[xx]["LN_Name"].ToString();
				string Instance_Read = LN_table.Rows[xx]["Instance"].ToString();

				xmlLNodeType = xmlDoc.CreateElement("LNodeType");
				xmlLNodeType.SetAttribute("id", Prefix_Read + LN_Name_Read + Instance_Read);
				xmlLNodeType.SetAttribute("lnClass", LN_Name_Read);
				xmlDataTypeTemplates.AppendChild(xmlLNodeType);
				SetDO(ref xmlDoc, ref xmlLNodeType, "Mod", "Other_Mod");
				SetDO(ref xmlDoc, ref xmlLNodeType, "Beh", "Other_Beh");
				SetDO(ref xmlDoc, ref xmlLNodeType, "Health", "Other_Health");
				tabControl2.SelectedIndex = xx;
				DataGridView DGV = (DataGridView)tabControl2.TabPages[tabControl2.SelectedIndex].Controls[0];
				for(yy = 0; yy < DGV.Rows.Count; yy++)
				{

					classType = Get_ObjectType(DGV.Rows[yy].Cells["DOType"].Value.ToString());
					// For WYE, DPC, DEL and SEQ, only rows whose sub is phsA.mag, stVal, phsAB.mag
					// or seqT add a DO. BCR adds one only on actVal, and every other class adds
					// one per row. The DO type is "my" plus the class, for example WYE gives
					// myWYE.
					if(classType == "WYE" || classType == "DPC" || classType == "DEL" || classType == "SEQ")
					{
						if(DGV.Rows[yy].Cells["sub"].Value.ToString() == "phsA.mag" || DGV.Rows[yy].Cells["sub"].Value.ToString() == "stVal" || DGV.Rows[yy].Cells["sub"].Value.ToString() == "phsAB.mag" || DGV.Rows[yy].Cells["sub"].Value.ToString() == "seqT")
						{
							SetDO(ref xmlDoc, ref xmlLNodeType, DGV.Rows[yy].Cells["DOName"].Value.ToString(), "my" + classType);
						}
					}
					else if(classType == "BCR")
					{
						if(DGV.Rows[yy].Cells["sub"].Value.ToString() == "actVal")
						{
							SetDO(ref xmlDoc, ref xmlLNodeType, DGV.Rows[yy].Cells["DOName"].Value.ToString(), "my" + classType);
						}
					}
					else
					{
						SetDO(ref xmlDoc, ref xmlLNodeType, DGV.Rows[yy].Cells["DOName"].Value.ToString(), "my" + classType);
					}

				}
			}
			
			// Each SetDOType leaves xmlDOType on the new DOType, so the SetDA and SetSubDO calls
			// after it fill that type. Where hasType is true, the type names an EnumType or DAType
			// written later, such as Mod, ctlModel or mySPC_Oper.
			XmlElement xmlDOType = xmlDoc.CreateElement("DOType");
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LLN0_Mod", "ENC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "Mod");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LLN0_Beh", "ENS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "Beh");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LLN0_Health", "ENS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "Health");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LLN0_NamePlt", "LPL", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "vendor", "DC", "VisString255", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "swRev", "DC", "VisString255", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "configRev", "DC", "VisString255", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "d", "DC", "VisString255", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "ldNs", "EX", "VisString255", false, "");
			
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LPHD_PhyHealth", "ENS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "PhyHealth");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LPHD_Proxy", "SPS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "BOOLEAN", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "LPHD_PhyNam", "DPL", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "vendor", "DC", "VisString255", false, "");

			// The Other_ types are used for Mod, Beh and Health of every user LN. Other_Mod has
			// cdc INC with an INT32 stVal plus an Enum ctlModel.
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "Other_Mod", "INC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "INT32", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "Other_Beh", "INS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "Beh");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "Other_Health", "INS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", true, "Health");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			// The my-prefixed DOTypes are the targets of the "my" + class DO types built in the
			// loop above. mySPC, myAPC, myDPC and myINC carry a CO Oper struct and a CF ctlModel
			// enum.
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "mySPC", "SPC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "BOOLEAN", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "Oper", "CO", "Struct", true, "mySPC_Oper");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "mySPS", "SPS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "BOOLEAN", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myINS", "INS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "INT32", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			

			// myAPC keeps its value, quality and time under fc MX, with mxVal as the mxVal_type
			// struct.
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myAPC", "APC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "mxVal", "MX", "Struct", true, "mxVal_type");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "MX", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "MX", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "Oper", "CO", "Struct", true, "myAPC_Oper");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myMV", "MV", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "mag", "MX", "Struct", true, "mag_type");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "MX", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "MX", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myCMV", "CMV", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "cVal", "MX", "Struct", true, "myVector");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "MX", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "MX", "Timestamp", false, "");

			// WYE, DEL and SEQ are built from SDO children, all of type myCMV. myCMV's cVal is the
			// myVector struct. SEQ also has a seqT enum typed SEQ_ENUM.
			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myWYE", "WYE", ref xmlDOType);
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsA", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsB", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsC", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "neut", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "net", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "res", "myCMV");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myDEL", "DEL", ref xmlDOType);
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsAB", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsBC", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "phsCA", "myCMV");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "mySEQ", "SEQ", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "seqT", "MX", "Enum", true, "SEQ_ENUM");
			SetSubDO(ref xmlDoc, ref xmlDOType, "c1", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "c2", "myCMV");
			SetSubDO(ref xmlDoc, ref xmlDOType, "c3", "myCMV");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myBCR", "BCR", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "actVal", "ST", "INT64", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "pulsQty", "ST", "FLOAT32", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myDPC", "DPC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Dbpos", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "Oper", "CO", "Struct", true, "myDPC_Oper");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myINC", "INC", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "INT32", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "Oper", "CO", "Struct", true, "myINC_Oper");
			SetDA(ref xmlDoc, ref xmlDOType, "ctlModel", "CF", "Enum", true, "ctlModel");

			SetDOType(ref xmlDoc, ref xmlDataTypeTemplates, "myENS", "ENS", ref xmlDOType);
			SetDA(ref xmlDoc, ref xmlDOType, "stVal", "ST", "Enum", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "q", "ST", "Quality", false, "");
			SetDA(ref xmlDoc, ref xmlDOType, "t", "ST", "Timestamp", false, "");

			// xmlDAType gets the same treatment as xmlDOType: each SetDAType points it at the new
			// DAType for the SetBDA calls after it. myOper_origin is the origin member of all four
			// Oper structs.
			XmlElement xmlDAType = xmlDoc.CreateElement("DAType");
			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "myOper_origin", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "orCat", "Enum", true, "orCategory");
			SetBDA(ref xmlDoc, ref xmlDAType, "orIdent", "Octet64", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "mySPC_Oper", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlVal", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "origin", "Struct", true, "myOper_origin");
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlNum", "INT8U", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "T", "Timestamp", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Test", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Check", "Check", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "myDPC_Oper", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlVal", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "origin", "Struct", true, "myOper_origin");
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlNum", "INT8U", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "T", "Timestamp", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Test", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Check", "Check", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "myINC_Oper", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlVal", "INT32", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "origin", "Struct", true, "myOper_origin");
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlNum", "INT8U", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "T", "Timestamp", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Test", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Check", "Check", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "myAPC_Oper", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlVal", "Struct", true, "ctlVal_type");
			SetBDA(ref xmlDoc, ref xmlDAType, "origin", "Struct", true, "myOper_origin");
			SetBDA(ref xmlDoc, ref xmlDAType, "ctlNum", "INT8U", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "T", "Timestamp", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Test", "BOOLEAN", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "Check", "Check", false, "");

			// Both mag and ang of myVector use mag_type, which holds an INT32 i and a FLOAT32 f.
			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "myVector", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "mag", "Struct", true, "mag_type");
			SetBDA(ref xmlDoc, ref xmlDAType, "ang", "Struct", true, "mag_type");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "mag_type", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "i", "INT32", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "f", "FLOAT32", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "mxVal_type", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "i", "INT32", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "f", "FLOAT32", false, "");

			SetDAType(ref xmlDoc, ref xmlDataTypeTemplates, "ctlVal_type", ref xmlDAType);
			SetBDA(ref xmlDoc, ref xmlDAType, "i", "INT32", false, "");
			SetBDA(ref xmlDoc, ref xmlDAType, "f", "FLOAT32", false, "");


			// The ctlModel texts written into DAIs above, status-only and
			// direct-with-enhanced-security, must match EnumVal texts here, which give them ord 0
			// and 3.
			XmlElement xmlEnumType = xmlDoc.CreateElement("EnumType");
			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "ctlModel", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 0, "status-only");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "direct-with-normal-security");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "sbo-with-normal-security");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "direct-with-enhanced-security");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 4, "sbo-with-enhanced-security");

			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "orCategory", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 0, "not-supported");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "bay-control");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "station-control");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "remote-control");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 4, "automatic-bay");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 5, "automatic-station");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 6, "automatic-remote");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 7, "maintenance");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 8, "process");

			// Mod, Beh, Health and PhyHealth start at ord 1 and have no ord 0.
			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "Mod", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "on");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "on-blocked");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "test");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 4, "test/blocked");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 5, "off");

			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "Beh", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "on");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "blocked");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "test");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 4, "test/blocked");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 5, "off");

			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "Health", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "Ok");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "Warning");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "Alarm");

			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "PhyHealth", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "Ok");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 2, "Warning");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 3, "Alarm");

			SetEnumType(ref xmlDoc, ref xmlDataTypeTemplates, "SEQ_ENUM", ref xmlEnumType);
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 0, "pos-neg-zero");
			SetEnumVal(ref xmlDoc, ref xmlEnumType, 1, "dir-quad-zero");
			
			
			// The path is relative to the process's current directory. XmlDocument.Save throws if
			// the Gateway_Configuration folder does not exist there, and it replaces any file
			// already at that path.
			xmlDoc.Save("Gateway_Configuration/Gateway.icd");
		}

		// The SCL writers below each append the element their name says to the parent they are
		// given. Where a ref XmlElement comes last, it is left pointing at the new element, so
		// the calls that follow attach to it.
		private void SetDOI(ref XmlDocument xmlDoc, ref XmlElement parent, string name, ref XmlElement xmlDOI)
		{
			xmlDOI = xmlDoc.CreateElement("DOI");
			xmlDOI.SetAttribute("name", name);
			parent.AppendChild(xmlDOI);
		}

		/// <summary>
		/// Writes a DAI with one Val child holding the value as text, so every instance value is
		/// stored as a string.
		/// </summary>
		private void SetDAI(ref XmlDocument xmlDoc, ref XmlElement xmlDOI, string name, string value)
		{
			XmlElement xmlDAI = xmlDoc.CreateElement("DAI");
			xmlDAI.SetAttribute("name", name);
			XmlElement xmlVal = xmlDoc.CreateElement("Val");
			xmlVal.InnerText = value;
			xmlDAI.AppendChild(xmlVal);
			xmlDOI.AppendChild(xmlDAI);
		}

		/// <summary>
		/// The type must equal a DOType id in the templates for the LNodeType to resolve.
		/// </summary>
		private void SetDO(ref XmlDocument xmlDoc, ref XmlElement xmlLNodeType, string name, string type)
		{
			XmlElement xmlDO = xmlDoc.CreateElement("DO");
			xmlDO.SetAttribute("name", name);
			xmlDO.SetAttribute("type", type);
			xmlLNodeType.AppendChild(xmlDO);
		}

		/// <summary>
		/// cdc is written exactly as given, for example "ENS". The id is what DO and SDO type
		/// attributes refer to.
		/// </summary>
		private void SetDOType(ref XmlDocument xmlDoc, ref XmlElement xmlDataTypeTemplates, string id, string cdc, ref XmlElement xmlDOType)
		{
			xmlDOType = xmlDoc.CreateElement("DOType");
			xmlDOType.SetAttribute("id", id);
			xmlDOType.SetAttribute("cdc", cdc);
			xmlDataTypeTemplates.AppendChild(xmlDOType);
		}

		// type names the EnumType or DAType of the attribute and is written only when hasType is
		// true.
		private void SetDA(ref XmlDocument xmlDoc, ref XmlElement xmlDOType, string name, string fc, string bType, bool hasType, string type)
		{
			XmlElement xmlDA = xmlDoc.CreateElement("DA");
			xmlDA.SetAttribute("name", name);
			xmlDA.SetAttribute("fc", fc);
			xmlDA.SetAttribute("bType", bType);
			if(hasType)
			{
				xmlDA.SetAttribute("type", type);
			}
			xmlDOType.AppendChild(xmlDA);
		}

		/// <summary>
		/// SDO children let composite classes such as WYE nest a further DOType, named by type.
		/// </summary>
		private void SetSubDO(ref XmlDocument xmlDoc, ref XmlElement xmlDOType, string name, string type)
		{
			XmlElement xmlSDO = xmlDoc.CreateElement("SDO");
			xmlSDO.SetAttribute("name", name);
			xmlSDO.SetAttribute("type", type);
			xmlDOType.AppendChild(xmlSDO);
		}

		private void SetDAType(ref XmlDocument xmlDoc, ref XmlElement xmlDataTypeTemplates, string id, ref XmlElement xmlDAType)
		{
			xmlDAType = xmlDoc.CreateElement("DAType");
			xmlDAType.SetAttribute("id", id);
			xmlDataTypeTemplates.AppendChild(xmlDAType);
		}

		/// <summary>
		/// Same rule as SetDA for type and hasType. A BDA has no fc attribute, because it inherits
		/// the fc of the DA that uses its DAType.
		/// </summary>
		private void SetBDA(ref XmlDocument xmlDoc, ref XmlElement xmlDAType, string name, string bType, bool hasType, string type)
		{
			XmlElement xmlBDA = xmlDoc.CreateElement("BDA");
			xmlBDA.SetAttribute("name", name);
			xmlBDA.SetAttribute("bType", bType);
			if(hasType)
			{
				xmlBDA.SetAttribute("type", type);
			}
			xmlDAType.AppendChild(xmlBDA);
		}

		/// <summary>
		/// Leaves xmlEnumType on the new EnumType, so the SetEnumVal calls after it add to that
		/// type.
		/// </summary>
		private void SetEnumType(ref XmlDocument xmlDoc, ref XmlElement xmlDataTypeTemplates, string id, ref XmlElement xmlEnumType)
		{
			xmlEnumType = xmlDoc.CreateElement("EnumType");
			xmlEnumType.SetAttribute("id", id);
			xmlDataTypeTemplates.AppendChild(xmlEnumType);
		}

		/// <summary>
		/// ord is written in decimal through int.ToString, for example 3 becomes "3", and the label
		/// becomes the element text.
		/// </summary>
		private void SetEnumVal(ref XmlDocument xmlDoc, ref XmlElement xmlEnumType, int ord, string value)
		{
			XmlElement xmlEnumVal = xmlDoc.CreateElement("EnumVal");
			xmlEnumVal.SetAttribute("ord", ord.ToString());
			xmlEnumVal.InnerText = value;
			xmlEnumType.AppendChild(xmlEnumVal);
		}
	}
}
