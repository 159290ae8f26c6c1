// Stand-in for the SOAP web services that part 005's Function.InvokeWebService calls: it reads the
// service's WSDL at <address>?WSDL, compiles a client from it and calls one method of it.
// An address whose last path segment has a file soap/<segment>.json in the data folder,
// {"<service>": {"<operation>": "<answer>"}}, is served: ?WSDL gives a WSDL of that service whose
// operations take no parameters and return a string; a SOAP call of an operation answers its text.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ServiceStub
{
public static class SoapServices
{
    private const string Ns = "http://tempuri.org/";

    public static bool Handle(HttpListenerContext ctx, string dataDir)
    {
        string file = Path.Combine(dataDir, "soap", ctx.Request.Url.Segments.Last() + ".json");
        if (!File.Exists(file))
            return false;
        JProperty service = JObject.Parse(File.ReadAllText(file)).Properties().First();
        JObject operations = (JObject)service.Value;
        string answer;
        if (ctx.Request.Url.Query.Equals("?wsdl", StringComparison.OrdinalIgnoreCase))
            answer = Wsdl(service.Name, operations, ctx.Request.Url.GetLeftPart(UriPartial.Path));
        else
        {
            string operation = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"').Substring(Ns.Length);
            answer = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + operation + "Response xmlns=\"" + Ns + "\"><" + operation + "Result>" + SecurityElement.Escape((string)operations[operation])
                + "</" + operation + "Result></" + operation + "Response></soap:Body></soap:Envelope>";
        }
        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        return true;
    }

    private static string Wsdl(string service, JObject operations, string address)
    {
        var types = new StringBuilder();
        var ops = new StringBuilder();
        var bindings = new StringBuilder();
        foreach (JProperty op in operations.Properties())
        {
            string n = op.Name;
            types.Append("<s:element name=\"" + n + "\"><s:complexType/></s:element><s:element name=\"" + n + "Response\"><s:complexType><s:sequence>"
                + "<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"" + n + "Result\" type=\"s:string\"/></s:sequence></s:complexType></s:element>");
            ops.Append("<wsdl:message name=\"" + n + "SoapIn\"><wsdl:part name=\"parameters\" element=\"tns:" + n + "\"/></wsdl:message>"
                + "<wsdl:message name=\"" + n + "SoapOut\"><wsdl:part name=\"parameters\" element=\"tns:" + n + "Response\"/></wsdl:message>");
            bindings.Append("<wsdl:operation name=\"" + n + "\"><soap:operation soapAction=\"" + Ns + n + "\" style=\"document\"/>"
                + "<wsdl:input><soap:body use=\"literal\"/></wsdl:input><wsdl:output><soap:body use=\"literal\"/></wsdl:output></wsdl:operation>");
        }
        string portOps = string.Concat(operations.Properties().Select(op => "<wsdl:operation name=\"" + op.Name + "\"><wsdl:input message=\"tns:" + op.Name
            + "SoapIn\"/><wsdl:output message=\"tns:" + op.Name + "SoapOut\"/></wsdl:operation>"));
        return "<?xml version=\"1.0\" encoding=\"utf-8\"?><wsdl:definitions xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\""
            + " xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + Ns + "\" targetNamespace=\"" + Ns + "\">"
            + "<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"" + Ns + "\">" + types + "</s:schema></wsdl:types>" + ops
            + "<wsdl:portType name=\"" + service + "Soap\">" + portOps + "</wsdl:portType>"
            + "<wsdl:binding name=\"" + service + "Soap\" type=\"tns:" + service + "Soap\"><soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>" + bindings + "</wsdl:binding>"
            + "<wsdl:service name=\"" + service + "\"><wsdl:port name=\"" + service + "Soap\" binding=\"tns:" + service + "Soap\"><soap:address location=\"" + address + "\"/></wsdl:port></wsdl:service>"
            + "</wsdl:definitions>";
    }
}
}
