// Stand-in for the CAT web service server, the other end of CatCommon.CatrosService.CatrosService:
// answers every web method of that proxy in SOAP 1.1 over HTTP on 127.0.0.1, keeping users, system,
// configuration, version, log, upgrade and language records in memory, seeded from CatrosServer.xml.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace CatrosServer
{
    public class Server
    {
        #region Private Constants

        private const string SOAP_NAMESPACE = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SERVICE_NAMESPACE = "http://tempuri.org/";

        #endregion

        #region Private Fields

        // The method table: the web methods as the client's proxy declares them.
        private static readonly Type mProxyType = typeof(CatCommon.CatrosService.CatrosService);

        // The columns that make a record unique; users are found by e-mail and password hash.
        private static readonly Dictionary<string, string[]> mKeys = new Dictionary<string, string[]>
        {
            { "T_USER", new[] { "EmailAddress" } },
            { "T_SYSTEM", new[] { "Name" } },
            { "T_CONFIGURATION", new[] { "ConfigID", "ProductType" } },
            { "T_VERSION", new[] { "Product", "BitCount" } },
            { "T_UPGRADE", new[] { "SerialNumber" } },
            { "T_LANGUAGE", new[] { "Code" } },
            { "T_LOG", new string[0] }
        };

        private readonly DataSet mDataSet = new DataSet("CatrosServer");
        private readonly Dictionary<string, XmlSerializer> mSerializers = new Dictionary<string, XmlSerializer>();
        private readonly object mLock = new object();
        private HttpListener mListener;
        private int mnNextID = 1;

        #endregion

        #region Constructors

        /// <summary>Seeded from CatrosServer.xml beside this program.</summary>
        public Server() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatrosServer.xml"))
        {
        }

        public Server(string szSeedFile)
        {
            // One table per record kind: an ID and the parameters of its Add method.
            foreach (MethodInfo method in mProxyType.GetMethods().Where(method => Regex.IsMatch(method.Name, "^Add[A-Z]\\w*Record$") && !method.Name.StartsWith("AddOrEdit")))
            {
                DataTable table = mDataSet.Tables.Add(TableName(method.Name.Substring(3, method.Name.Length - 9)));
                table.Columns.Add("ID", typeof(int));

                foreach (ParameterInfo parameter in method.GetParameters())
                {
                    table.Columns.Add(parameter.Name, Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType);
                }
            }

            // Each seed element is a record; a user's fields are stored as the client sends them:
            // DES-encrypted, the password as its SHA-256 hash.
            foreach (XElement element in XDocument.Load(szSeedFile).Root.Elements())
            {
                DataTable table = mDataSet.Tables[element.Name.LocalName];
                DataRow row = table.NewRow();
                row["ID"] = mnNextID++;

                foreach (DataColumn column in table.Columns.Cast<DataColumn>().Skip(1))
                {
                    string szValue = (string)element.Attribute(column.ColumnName) ?? (column.DataType == typeof(string) ? string.Empty : null);

                    if (table.TableName == "T_USER")
                    {
                        string szPlain = szValue;

                        if (column.ColumnName == "PassWord")
                        {
                            CatCommon.Encryption.Encryption.EncryptPassword(szPlain, ref szValue);
                        }
                        else
                        {
                            CatCommon.Encryption.Encryption.Encrypt(szPlain, ref szValue);
                        }
                    }

                    row[column] = (szValue == null) ? DBNull.Value : Convert.ChangeType(szValue, column.DataType, CultureInfo.InvariantCulture);
                }

                table.Rows.Add(row);
            }
        }

        #endregion

        #region Public Methods

        public void Start(int nPort)
        {
            mListener = new HttpListener();
            mListener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
            mListener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            mListener.Close();
        }

        #endregion

        #region Private Methods

        private void Listen()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;

                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }

                Answer(context);
            }
        }

        /// <summary>
        /// Reads the SOAP request into the arguments of the proxy's method of that name, runs it and
        /// writes the result and the ref parameters back as &lt;Method&gt;Response; a failure is a SOAP fault.
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            byte[] response;
            int nStatus = 200;

            try
            {
                XElement body = XDocument.Load(context.Request.InputStream).Root.Element(XName.Get("Body", SOAP_NAMESPACE)).Elements().First();
                MethodInfo method = mProxyType.GetMethod(body.Name.LocalName);

                if ((method == null) || (method.DeclaringType != mProxyType))
                {
                    throw new InvalidOperationException("Unknown web method " + body.Name.LocalName);
                }

                ParameterInfo[] parameters = method.GetParameters();
                object[] args = parameters.Select(parameter => Read(body.Element(XName.Get(parameter.Name, SERVICE_NAMESPACE)), ValueType(parameter), parameter.Name)).ToArray();
                object result;

                lock (mLock)
                {
                    result = Run(method.Name, parameters, args);
                }

                response = Envelope(writer =>
                {
                    writer.WriteStartElement(method.Name + "Response", SERVICE_NAMESPACE);
                    Serializer(method.ReturnType, method.Name + "Result").Serialize(writer, result);

                    for (int nIndex = 0; nIndex < parameters.Length; ++nIndex)
                    {
                        if (parameters[nIndex].ParameterType.IsByRef)
                        {
                            Serializer(ValueType(parameters[nIndex]), parameters[nIndex].Name).Serialize(writer, args[nIndex]);
                        }
                    }

                    writer.WriteEndElement();
                });
            }
            catch (Exception ex)
            {
                nStatus = 500;
                response = Envelope(writer =>
                {
                    writer.WriteStartElement("Fault", SOAP_NAMESPACE);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", ex.Message);
                    writer.WriteEndElement();
                });
            }

            context.Response.StatusCode = nStatus;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = response.Length;
            context.Response.OutputStream.Write(response, 0, response.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The web methods over the tables: Add, AddOrEdit, Delete and Edit (by ID), GetAll, Get (by
        /// the record's key, users also by password hash), EditUserRecord2 (by the old e-mail and
        /// password), UserExists, UpdateUP, Ping and the clock. -1 when no record is found.
        /// </summary>
        private object Run(string szMethod, ParameterInfo[] parameters, object[] args)
        {
            Func<string, object> argument = szName => args[Array.FindIndex(parameters, parameter => parameter.Name == szName)];
            DataTable users = mDataSet.Tables["T_USER"];
            DataRow row;

            switch (szMethod)
            {
                case "Ping":
                    return 1;
                case "UTC":
                    return DateTime.UtcNow;
                case "Local":
                    return DateTime.Now;
                case "UserExists":
                    args[2] = Find(users, true, argument) != null;
                    return 0;
                case "UpdateUP":
                    row = users.Select("ID = " + (int)argument("ID")).FirstOrDefault();

                    if (row == null)
                    {
                        return "-1";
                    }

                    row["EmailAddress"] = argument("EmailAddress");
                    row["PassWord"] = argument("PassWord");
                    return row["ID"].ToString();
                case "EditUserRecord2":
                    row = Find(users, true, szName => argument("Old" + szName));

                    if (row == null)
                    {
                        return -1;
                    }

                    Set(row, parameters, args);
                    row["EmailAddress"] = argument("NewEmailAddress");
                    row["PassWord"] = argument("NewPassWord");
                    return row["ID"];
            }

            Match match = Regex.Match(szMethod, "^(AddOrEdit|Add|Delete|Edit|GetAll|Get)(\\w+?)Records?1?$");
            DataTable table = mDataSet.Tables[TableName(match.Groups[2].Value)];
            string szAction = match.Groups[1].Value;

            if ((szAction == "Delete") || (szAction == "Edit"))
            {
                row = table.Select("ID = " + (int)argument("ID")).FirstOrDefault();
            }
            else
            {
                row = (szAction == "GetAll") ? null : Find(table, szAction == "Get", argument);
            }

            switch (szAction)
            {
                case "GetAll":
                    args[0] = table.Copy();
                    return table.Rows.Count;
                case "Add":
                case "AddOrEdit":
                    if ((row != null) && (szAction == "Add"))
                    {
                        return -1; // already held
                    }

                    if (row == null)
                    {
                        row = table.Rows.Add(mnNextID++);
                    }

                    Set(row, parameters, args);
                    return row["ID"];
            }

            if (row == null)
            {
                return -1;
            }

            if (szAction == "Delete")
            {
                table.Rows.Remove(row);
            }
            else if (szAction == "Edit")
            {
                Set(row, parameters, args);
            }
            else
            {
                for (int nIndex = 0; nIndex < parameters.Length; ++nIndex)
                {
                    if (parameters[nIndex].ParameterType.IsByRef)
                    {
                        args[nIndex] = (row[parameters[nIndex].Name] == DBNull.Value) ? null : row[parameters[nIndex].Name];
                    }
                }
            }

            return row["ID"];
        }

        /// <summary>The record with the key values given (a table without a key holds no duplicates to find).</summary>
        private static DataRow Find(DataTable table, bool bWithPassword, Func<string, object> value)
        {
            string[] columns = mKeys[table.TableName].Concat(bWithPassword && table.Columns.Contains("PassWord") ? new[] { "PassWord" } : new string[0]).ToArray();

            if (columns.Length == 0)
            {
                return null;
            }

            return table.Rows.Cast<DataRow>().FirstOrDefault(row => columns.All(szColumn => Equals(row[szColumn], value(szColumn) ?? DBNull.Value)));
        }

        private static void Set(DataRow row, ParameterInfo[] parameters, object[] args)
        {
            for (int nIndex = 0; nIndex < parameters.Length; ++nIndex)
            {
                if ((parameters[nIndex].Name != "ID") && row.Table.Columns.Contains(parameters[nIndex].Name))
                {
                    row[parameters[nIndex].Name] = args[nIndex] ?? DBNull.Value;
                }
            }
        }

        private static string TableName(string szRecordKind)
        {
            return "T_" + szRecordKind.ToUpperInvariant();
        }

        private static Type ValueType(ParameterInfo parameter)
        {
            return parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
        }

        private object Read(XElement element, Type type, string szName)
        {
            if (element == null)
            {
                return (type.IsValueType && (Nullable.GetUnderlyingType(type) == null)) ? Activator.CreateInstance(type) : null;
            }

            using (XmlReader reader = element.CreateReader())
            {
                return Serializer(type, szName).Deserialize(reader);
            }
        }

        private XmlSerializer Serializer(Type type, string szName)
        {
            string szKey = type.FullName + "/" + szName;

            if (!mSerializers.ContainsKey(szKey))
            {
                mSerializers[szKey] = new XmlSerializer(type, new XmlRootAttribute(szName) { Namespace = SERVICE_NAMESPACE, IsNullable = !type.IsValueType || (Nullable.GetUnderlyingType(type) != null) });
            }

            return mSerializers[szKey];
        }

        private static byte[] Envelope(Action<XmlWriter> writeBody)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    writer.WriteStartElement("soap", "Envelope", SOAP_NAMESPACE);
                    writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    writer.WriteStartElement("Body", SOAP_NAMESPACE);
                    writeBody(writer);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                return stream.ToArray();
            }
        }

        #endregion
    }
}
