// Stand-in for the Ajax library the pages were written against (no registry serves it).
// RegisterTypeForAjax puts a client proxy for the type on the page; AjaxHandler serves that
// proxy (GET ~/ajax/<Type>.ashx) and runs the type's [AjaxMethod] methods (POST, JSON body of
// named arguments), answering {value, error}. Session state is given as the attribute asks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public HttpSessionStateRequirement Requirement { get; private set; }
        public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None) { }
        public AjaxMethodAttribute(HttpSessionStateRequirement requirement) { Requirement = requirement; }
    }

    public static class Utility
    {
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = HttpContext.Current.Handler as Page;
            if (page != null)
                page.ClientScript.RegisterClientScriptInclude(typeof(Utility), type.FullName,
                    VirtualPathUtility.ToAbsolute("~/ajax/" + type.FullName + ".ashx"));
        }
    }

    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.Path);
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false, true))
                .FirstOrDefault(t => t != null);
            if (type == null) throw new HttpException(404, "No Ajax type " + name);
            MethodInfo method = AjaxHandler.Methods(type).FirstOrDefault(m => m.Name == context.Request.QueryString["_method"]);
            HttpSessionStateRequirement need = method == null ? HttpSessionStateRequirement.None
                : method.GetCustomAttribute<AjaxMethodAttribute>().Requirement;
            if (need == HttpSessionStateRequirement.None && typeof(IRequiresSessionState).IsAssignableFrom(type))
                need = HttpSessionStateRequirement.ReadWrite;
            if (need == HttpSessionStateRequirement.ReadWrite) return new AjaxSessionHandler(type, method);
            if (need == HttpSessionStateRequirement.Read) return new AjaxReadSessionHandler(type, method);
            return new AjaxHandler(type, method);
        }

        public void ReleaseHandler(IHttpHandler handler) { }
    }

    public class AjaxSessionHandler : AjaxHandler, IRequiresSessionState
    {
        public AjaxSessionHandler(Type type, MethodInfo method) : base(type, method) { }
    }

    public class AjaxReadSessionHandler : AjaxHandler, IReadOnlySessionState
    {
        public AjaxReadSessionHandler(Type type, MethodInfo method) : base(type, method) { }
    }

    public class AjaxHandler : IHttpHandler
    {
        const string Core = @"if (typeof AjaxInvoke == 'undefined') {
window.AjaxInvoke = function (url, method, names, args) {
  var a = Array.prototype.slice.call(args), data = {}, cb = typeof a[names.length] == 'function' ? a[names.length] : null;
  for (var i = 0; i < names.length; i++) data[names[i]] = a[i] === undefined ? null : a[i];
  var x = new XMLHttpRequest();
  x.open('POST', url + '?_method=' + method, cb != null);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  var done = function () { var r; try { r = JSON.parse(x.responseText); } catch (e) { r = { value: null, error: { Message: x.status + ' ' + x.statusText } }; } r.request = x; return r; };
  if (cb) x.onreadystatechange = function () { if (x.readyState == 4) cb(done()); };
  x.send(JSON.stringify(data));
  return cb ? x : done();
};
}
";
        readonly Type type;
        readonly MethodInfo method;

        public AjaxHandler(Type type, MethodInfo method) { this.type = type; this.method = method; }

        public bool IsReusable { get { return false; } }

        public static IEnumerable<MethodInfo> Methods(Type type)
        {
            return type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.GetCustomAttribute<AjaxMethodAttribute>() != null);
        }

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            if (context.Request.HttpMethod != "POST")
            {
                StringBuilder js = new StringBuilder(Core);
                string url = context.Request.Path;
                js.Append("window." + type.FullName + " = {");
                foreach (MethodInfo m in Methods(type))
                    js.Append(m.Name + ": function () { return AjaxInvoke('" + url + "', '" + m.Name + "', "
                        + json.Serialize(m.GetParameters().Select(p => p.Name)) + ", arguments); },\n");
                js.Append("};\n");
                context.Response.ContentType = "text/javascript";
                context.Response.Write(js.ToString());
                return;
            }
            object value = null, error = null;
            try
            {
                if (method == null) throw new MissingMethodException(type.FullName, context.Request.QueryString["_method"]);
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Dictionary<string, object> data = json.Deserialize<Dictionary<string, object>>(body == "" ? "{}" : body);
                object[] args = method.GetParameters().Select(p =>
                {
                    object v;
                    data.TryGetValue(p.Name, out v);
                    return v == null ? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
                        : json.ConvertToType(v, p.ParameterType);
                }).ToArray();
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                value = ToJson(method.Invoke(target, args));
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                error = new { Message = ex.Message, Type = ex.GetType().FullName };
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(json.Serialize(new { value = value, error = error }));
        }

        static object ToJson(object result)
        {
            DataSet ds = result as DataSet;
            if (ds != null) return new { Tables = ds.Tables.Cast<DataTable>().Select(t => ToJson(t)).ToArray() };
            DataTable dt = result as DataTable;
            if (dt != null)
                return new
                {
                    Columns = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray(),
                    Rows = dt.Rows.Cast<DataRow>().Select(r => dt.Columns.Cast<DataColumn>()
                        .ToDictionary(c => c.ColumnName, c => r.IsNull(c) ? null : r[c])).ToArray()
                };
            return result;
        }
    }
}
