// Stands in for the alarm cloud's database: the state (installer accounts, sessions, push registrations, customers,
// panels, events, SIMs, broadcast notifications, avatars) kept in one JSON data file, seeded on first start.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CloudServer;

/// <summary>
/// Holds the whole cloud state as one mutable JsonObject. It is read from the data file when that
/// file exists and is otherwise built by Seed, then written back at once, so the file exists after
/// construction. All, Find, Add and Remove work in memory on the named top-level arrays of that
/// object. All copies the elements into a list, so a caller may Remove while iterating its result.
/// Nothing reaches disk until Save rewrites the whole file, indented. NextId raises the stored
/// counter before returning it, so with the seeded 1000 the first new id is 1001, and the new value
/// survives a restart only if Save follows. The seed builders give each panel five zones, its
/// peripherals and a random six-digit _Sec. Date formats timestamps as UTC with a trailing Z.
/// </summary>
public class Store
{
    public JsonObject S;
    readonly string path;

    public Store(string path)
    {
        this.path = path;
        S = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : Seed();
        Save();
    }

    public IEnumerable<JsonObject> All(string list) => S[list].AsArray().Select(n => n.AsObject()).ToList();
    public JsonObject Find(string list, Func<JsonObject, bool> match) => All(list).FirstOrDefault(match);
    public void Add(string list, JsonObject o) => S[list].AsArray().Add(o);
    public void Remove(string list, JsonObject o) => S[list].AsArray().Remove(o);
    public int NextId() { var id = (int)S["NextId"] + 1; S["NextId"] = id; return id; }
    public void Save() => File.WriteAllText(path, S.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));

    public static string Date(DateTime d) => d.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");

    static JsonObject Seed()
    {
        var now = DateTime.UtcNow;
        string Ago(double days) => Date(now.AddDays(-days));
        var s = new JsonObject
        {
            ["NextId"] = 1000,
            ["Accounts"] = new JsonArray(new JsonObject
            {
                ["Id"] = 7, ["Email"] = "installer@example.com", ["_Password"] = "Prilaza-2026", ["InstallerId"] = "INS-0007",
                ["Firstname"] = "Marco", ["Lastname"] = "Verdi", ["Company"] = "Verdi Impianti", ["City"] = "Bologna",
                ["ZipCode"] = "40100", ["Province"] = "BO", ["Country"] = "IT", ["Phone"] = "051 000000", ["Mobile"] = "333 0000000",
                ["Vat"] = "IT00000000000", ["Verified"] = true, ["AvatarTimestamp"] = null, ["Language"] = "it",
            }),
            ["Sessions"] = new JsonArray(),
            ["Push"] = new JsonArray(),
            ["Avatars"] = new JsonObject(),
            ["Customers"] = new JsonArray(
                Customer(101, "Anna", "Rossi", "Via Emilia 10", "Bologna", "anna.rossi@example.com"),
                Customer(102, "Luca", "Bianchi", "Via Roma 5", "Modena", "luca.bianchi@example.com"),
                Customer(103, "Giulia", "Neri", "Corso Italia 2", "Parma", "giulia.neri@example.com")),
            ["Devices"] = new JsonArray(
                Device(36, 7, 101, "Casa Rossi", "PR", "240", "1", "05", 4, "Via Emilia 10, Bologna", 44.4949, 11.3426, Ago(300)),
                Device(37, 7, 102, "Ufficio Bianchi", "SO", "60", "2", "01", 2, "Via Roma 5, Modena", 44.6471, 10.9252, Ago(200)),
                Device(38, 7, 0, "Magazzino", "PR", "60", "1", "05", 4, "Via Mazzini 8, Bologna", 44.4900, 11.3600, Ago(20)),
                Device(39, 7, 0, "Negozio", "SO", "30", "2", "04", 4, "Via Garibaldi 3, Ferrara", 44.8381, 11.6198, Ago(3), code: null),
                Device(40, 0, 0, "", "PR", "120", "1", "05", 4, "", 0, 0, Ago(1))),
            ["Events"] = new JsonArray(
                Event(501, 36, 1, "Allarme", "ALARM", "Allarme zona Ingresso", 0, Ago(2), 1),
                Event(502, 36, 1, "Ripristino allarme", "ALARM", "Ripristino zona Ingresso", 1, Ago(1.9), 0),
                Event(503, 37, 2, "Guasto", "FAULT", "Mancanza rete 230V", 0, Ago(1), 1),
                Event(504, 37, 4, "Cloud", "CLOUD", "Centrale non raggiungibile", 0, Ago(0.5), 0),
                Event(505, 38, 2, "Guasto", "FAULT", "Batteria bassa", 0, Ago(0.2), 1)),
            ["Sims"] = new JsonArray(
                Sim(601, "89390000000000000601", 7, 36, "A", Ago(330), Date(now.AddDays(35)), 7),
                Sim(602, "89390000000000000602", 7, 37, "N", null, null, null),
                Sim(603, "89390000000000000603", 0, null, null, null, null, null)),
            ["Notifications"] = new JsonArray(
                Notification(701, Ago(10), "Nuova versione dell'app", "text", "La nuova versione migliora la programmazione.", false),
                Notification(702, Ago(5), "Manuale installatore", "url", "http://127.0.0.1/manuale", false),
                Notification(703, Ago(1), "Corso di formazione", "text", "Iscrizioni aperte per il corso di aprile.", true)),
        };
        s["Devices"][3]["MaintEventDescription"] = "Manutenzione annuale"; // panel 39 is due its maintenance
        return s;
    }

    static JsonObject Customer(int id, string first, string last, string address, string city, string email) => new()
    {
        ["Id"] = id, ["_Owner"] = 7, ["Firstname"] = first, ["Lastname"] = last, ["Email"] = email, ["Company"] = "",
        ["Address"] = address, ["City"] = city, ["ZipCode"] = "", ["Province"] = "", ["Country"] = "IT", ["Phone"] = "",
        ["Mobile"] = "333 " + id + "0000", ["Vat"] = "", ["AvatarTimestamp"] = null,
    };

    static JsonObject Device(int id, int owner, int customer, string name, string family, string model, string fwMajor,
        string fwMinor, int network, string address, double lat, double lng, string enrolled, string code = "123456")
    {
        var zones = new JsonArray();
        string[] names = { "Ingresso", "Soggiorno", "Cucina", "Garage" };
        for (int z = 0; z < names.Length; z++)
            zones.Add(new JsonObject { ["ZoneId"] = z + 1, ["Type"] = 1, ["Name"] = names[z], ["Areas"] = z < 2 ? 1 << 1 : 1 << 2, ["Status"] = 0 });
        // An intrusion zone (type 1) lists in its areas' bits (bit n = AreaId n); an output (type 3) shows on / off.
        zones.Add(new JsonObject { ["ZoneId"] = 5, ["Type"] = 3, ["Name"] = "Luce giardino", ["Areas"] = 0, ["Status"] = 0, ["OutputOn"] = 1 });
        var peripherals = new JsonArray(new JsonObject
        {
            ["ItemId"] = 1, ["Type"] = 0x08, ["PeripheralType"] = 1, ["Name"] = "Tastiera", ["Firmware"] = "1.02",
            ["Tamper"] = 0, ["Missing"] = 0, ["Enabled"] = 1, ["Voltage"] = 13.6,
        });
        if (family == "PR")
            peripherals.Add(new JsonObject
            {
                ["ItemId"] = 2, ["Type"] = 0x8000, ["PeripheralType"] = 5, ["Name"] = "Comunicatore GSM", ["Firmware"] = "2.10",
                ["Tamper"] = 0, ["Missing"] = 0, ["Enabled"] = 1, ["Voltage"] = 13.5,
                ["_Info"] = new JsonObject { ["Model"] = 1, ["HasGPRS"] = 1, ["Operator"] = "Operatore", ["Credit"] = 255, ["Field"] = 4, ["RAT"] = 2, ["BatteryPresent"] = 0 },
            });
        return new JsonObject
        {
            ["Id"] = id, ["_Owner"] = owner, ["_Users"] = new JsonArray(), ["_Code"] = owner == 0 ? null : code, ["Name"] = name,
            ["_Sec"] = RandomNumberGenerator.GetInt32(1_000_000).ToString("000000"), // its own unlock code, as a licence server keeps it
            ["SerialNumber"] = "10000000000000" + id, ["ModelFamily"] = family, ["ModelNumber"] = model,
            ["FirmwareVersionMajor"] = fwMajor, ["FirmwareVersionMinor"] = fwMinor,
            ["EnrollDate"] = enrolled, ["LastCommunicationDate"] = enrolled,
            ["Address"] = address, ["Lat"] = lat == 0 ? null : lat, ["Lng"] = lng == 0 ? null : lng, ["CustomerId"] = customer, ["NetworkStatus"] = network,
            ["FaultList"] = network == 4 ? new JsonArray() : new JsonArray("Centrale non raggiungibile"), ["CanBindUsers"] = 1,
            ["Areas"] = new JsonArray(
                new JsonObject { ["AreaId"] = 1, ["Name"] = "Casa", ["Armed"] = 0, ["Alarm"] = 0 },
                new JsonObject { ["AreaId"] = 2, ["Name"] = "Garage", ["Armed"] = 1, ["Alarm"] = 0 }),
            ["Zones"] = zones, ["Peripherals"] = peripherals,
            ["Blinds"] = new JsonArray(new JsonObject { ["ItemId"] = 1, ["Name"] = "Tapparella", ["Action"] = 0, ["Position"] = 100 }),
        };
    }

    public static JsonObject Event(int id, int device, int cls, string type, string category, string description,
        int restore, string date, int isNew) => new()
    {
        ["Id"] = id, ["DeviceId"] = device, ["Class"] = cls, ["Type"] = type, ["Category"] = category,
        ["Description"] = description, ["IsRestore"] = restore, ["EventDate"] = date, ["EventLocalDate"] = date,
        ["New"] = isNew, ["ArchivedStatus"] = 0,
    };

    static JsonObject Sim(int id, string iccid, int installer, int? device, string contract, string start, string expires,
        int? signatory) => new()
    {
        ["Id"] = id, ["Iccid"] = iccid, ["Name"] = "SIM " + id, ["MSISDN"] = "+39 300 000" + id, ["Imei"] = "35000000000" + id,
        ["ImeiOk"] = 1, ["State"] = "ACTIVATED", ["ContractState"] = contract, ["Installer_Id"] = installer,
        ["Device_Id"] = device, ["StartDate"] = start, ["LastRenewalDate"] = start, ["ExpirationDate"] = expires,
        ["Signatory_Id"] = signatory, ["SignatoryName"] = signatory == null ? null : "Marco Verdi",
        ["Owner_Id"] = signatory, ["Owner_Firstname"] = signatory == null ? null : "Marco", ["Owner_Lastname"] = signatory == null ? null : "Verdi",
        ["Operator_Id"] = 1, ["OperatorName"] = "Operatore",
    };

    public static JsonObject Notification(int id, string created, string title, string type, string content, bool image) => new()
    {
        ["Id"] = id, ["CreatedAt"] = created, ["Title"] = title, ["ContentType"] = type, ["Content"] = content,
        ["HasImage"] = image ? 1 : 0, ["EventType"] = "", ["EventCategory"] = "", ["_ReadBy"] = new JsonArray(),
        // a 1x1 PNG stands for the notification's picture
        ["_Image"] = image ? "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==" : null,
    };
}
