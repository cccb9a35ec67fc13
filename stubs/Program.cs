// Stand-in for the training-classes Web API that the pages of src/ call at WebApiLocation: an
// outside server that can't be had here, replaced by this small working one. It logs users in
// against data.json, checks the issued token on every other call, and lists, filters, reads, adds
// and changes classes and invoices in memory: loaded from data.json at start, kept until it stops.
// Run: dotnet bin/WebApiStandIn.dll --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Web;

const string TokenHeader = "eltero_accesstoken";
var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!.AsObject();
var tokens = new ConcurrentDictionary<string, bool>();
var gate = new SemaphoreSlim(1);

var app = WebApplication.Create(args);

// One request at a time, and every call but the login needs a token that was issued here.
app.Use(async (context, next) =>
{
    if (context.Request.Path != "/api/login" && !tokens.ContainsKey(context.Request.Headers[TokenHeader].ToString()))
    {
        context.Response.StatusCode = 401;
        await context.Response.WriteAsync("The access token is missing or unknown.");
        return;
    }
    await gate.WaitAsync();
    try { await next(); } finally { gate.Release(); }
});

app.MapGet("/api/login", (HttpContext context) =>
{
    var credentials = HttpUtility.ParseQueryString(context.Request.Headers.Authorization.ToString());
    bool known = Rows("Users").Any(u => Text(u!["User"]) == credentials["user"]
        && Text(u!["OrganizationId"]) == credentials["organizationId"] && Text(u!["Password"]) == credentials["password"]);
    if (!known) return Results.Text("The user name, password or organization is wrong.", statusCode: 401);
    string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
    tokens[token] = true;
    context.Response.Headers[TokenHeader] = token;
    return Results.Ok();
});

app.MapGet("/api/classes/", (HttpRequest request) =>
    List("Classes", "StartDate", request, ClassShape, ("location", "Location"), ("courseId", "CourseId")));
app.MapGet("/api/class({id})/summary", (string id) => Summary("Classes", "EventID", "Class", id, ClassShape));
app.MapGet("/api/class({id})/classenrollments", (string id) => Children("Enrollments", "EventID", id));
app.MapGet("/api/class({id})/classfees", (string id) => Children("Fees", "EventID", id));
app.MapPost("/api/class/", (JsonObject body) => Add("Classes", "EventID", body, ClassShape));
app.MapPut("/api/class/{id}", (string id, JsonObject body) => Change("Classes", "EventID", "Class", id, body));

app.MapGet("/api/invoices/", (HttpRequest request) =>
    List("Invoices", "InvoiceDate", request, InvoiceShape, ("status", "InvoiceStatus"), ("accountId", "AccountID")));
app.MapGet("/api/invoice({id})/summary", (string id) => Summary("Invoices", "InvoiceID", "Invoice", id, InvoiceShape));
app.MapGet("/api/invoice({id})/invoiceitems", (string id) => Children("Items", "InvoiceID", id));
app.MapGet("/api/invoice({id})/invoicetransactions", (string id) => Children("Transactions", "InvoiceID", id));
app.MapPost("/api/invoice/", (JsonObject body) =>
{
    body["InvoiceDate"] = DateTime.Today.ToString("M/d/yyyy", CultureInfo.InvariantCulture);
    return Add("Invoices", "InvoiceID", body, InvoiceShape);
});
app.MapPut("/api/invoice/{id}", (string id, JsonObject body) => Change("Invoices", "InvoiceID", "Invoice", id, body));

app.Run();

JsonArray Rows(string table) => data[table]!.AsArray();

string? Text(JsonNode? node) => node?.ToString();

JsonNode? Find(string table, string key, string id) => Rows(table).FirstOrDefault(r => Text(r![key]) == id);

IEnumerable<JsonNode> Belonging(string table, string key, string id) => Rows(table).Where(r => Text(r![key]) == id)!;

JsonArray Children(string table, string key, string id) =>
    new(Belonging(table, key, id).Select(r => r.DeepClone()).ToArray());

// What a class or an invoice looks like to a caller: counts taken from the rows that belong to it,
// and the course id kept for the filter left out.
JsonObject ClassShape(JsonNode row) => Shape(row, "EventID", ("Enrollments", "EnrollmentCount"));

JsonObject InvoiceShape(JsonNode row) =>
    Shape(row, "InvoiceID", ("Items", "InvoiceItemCount"), ("Transactions", "TransactionCount"));

JsonObject Shape(JsonNode row, string key, params (string Table, string Count)[] counts)
{
    var shaped = row.DeepClone().AsObject();
    shaped.Remove("CourseId");
    foreach (var (table, count) in counts) shaped[count] = Belonging(table, key, Text(row[key])!).Count();
    return shaped;
}

IResult List(string table, string dateField, HttpRequest request, Func<JsonNode, JsonObject> shape,
    params (string Parameter, string Field)[] filters)
{
    var query = request.Query;
    int top = int.TryParse(query["$top"], out int t) ? t : int.MaxValue;
    var rows = Rows(table).Where(r =>
        filters.All(f => string.IsNullOrEmpty(query[f.Parameter])
            || string.Equals(Text(r![f.Field]), query[f.Parameter], StringComparison.OrdinalIgnoreCase))
        && Within(Text(r![dateField]), query["dateFrom"], query["dateTo"]));
    return Results.Json(new JsonArray(rows.Take(top).Select(r => (JsonNode)shape(r!)).ToArray()));
}

bool Within(string? value, string? from, string? to)
{
    if (string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to)) return true;
    if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, out DateTime date)) return false;
    return (string.IsNullOrEmpty(from) || date >= DateTime.Parse(from, CultureInfo.InvariantCulture))
        && (string.IsNullOrEmpty(to) || date <= DateTime.Parse(to, CultureInfo.InvariantCulture));
}

IResult NotFound(string name, string id) => Results.Text($"{name} {id} was not found.", statusCode: 404);

IResult Summary(string table, string key, string name, string id, Func<JsonNode, JsonObject> shape)
{
    var row = Find(table, key, id);
    return row == null ? NotFound(name, id) : Results.Json(shape(row));
}

// A new row takes the posted fields that have a value, under the next free key.
IResult Add(string table, string key, JsonObject body, Func<JsonNode, JsonObject> shape)
{
    var row = new JsonObject();
    foreach (var (field, value) in body) if (value != null) row[field] = value.DeepClone();
    row[key] = Rows(table).Max(r => (int)r![key]!) + 1;
    Rows(table).Add(row);
    return Results.Json(shape(row), statusCode: 201);
}

// The fields put with a value replace those of the row; its key stays.
IResult Change(string table, string key, string name, string id, JsonObject body)
{
    var row = Find(table, key, id);
    if (row == null) return NotFound(name, id);
    foreach (var (field, value) in body) if (value != null && field != key) row[field] = value.DeepClone();
    return Results.Ok();
}
