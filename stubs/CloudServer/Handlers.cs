// Stands in for the alarm cloud's request handlers: one per Method the app sends, each computing its answer from the
// Store. Licence and unlock requests are always refused: this stands in for a licence server too.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using PanelSim;

namespace CloudServer;

/// <summary>
/// Answers app requests from a JSON Store, with each Method name mapped to a lambda in the
/// dictionary built by the constructor. The Direct-prefixed Prime names point at the same lambdas.
/// The instance entry points lock the Store, so the handlers and the in-memory handles and panels
/// maps are used one call at a time. Rows belong to the signed-in account through their "_Owner" or
/// "Installer_Id" value, and Pub strips the underscore keys before anything goes out. Tunnel
/// requests reach a per-device Panel, made on first use, either directly by DeviceId or through a
/// handle that DirectOpen ties to the caller's ClientId. Admin does not send its WebSocket messages
/// itself but returns them, paired with the account id, for the caller to deliver.
/// </summary>
public record Reply(int Status, object Data, string ErrMsg = null, byte[] Image = null, string Ts = null);

public class Call
{
    public JsonObject Req, P, Acc, Session;
    public byte[] Upload;
    public string Base;
}

public class Handlers
{
    /// <summary>Seconds a new session token lives (CLOUD_TOKEN_TTL); past it a request gets 27 and RenewToken a new token.</summary>
    static int Ttl => int.TryParse(Environment.GetEnvironmentVariable("CLOUD_TOKEN_TTL"), out var t) ? t : 3600;
    static readonly string[] CustomerFields = { "Firstname", "Lastname", "Email", "Company", "Address", "City", "ZipCode", "Province", "Country", "Phone", "Mobile", "Vat" };
    readonly Store st;
    readonly Dictionary<string, Func<Call, Reply>> h;
    readonly Dictionary<string, (string ClientId, int Device)> handles = new();
    readonly Dictionary<int, Panel> panels = new();

    static Reply Ok(object data = null) => new(0, data);
    static Reply Err(int status, string message) => new(status, null, message);
    static string Now(double days = 0) => Store.Date(DateTime.UtcNow.AddDays(days));

    public static string S(JsonObject o, string k) => o?[k] is JsonValue v ? (v.TryGetValue<string>(out var s) ? s : v.ToJsonString()) : null;
    public static int? I(JsonObject o, string k) => long.TryParse(S(o, k), out var l) ? (int)l : null;
    static double D(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;

    /// <summary>A copy for the wire, without the stand-in's own keys (those starting with "_").</summary>
    static JsonObject Pub(JsonObject o)
    {
        var c = o.DeepClone().AsObject();
        Strip(c);
        return c;
    }
    static void Strip(JsonNode n)
    {
        if (n is JsonObject o)
        {
            foreach (var k in o.Select(p => p.Key).Where(k => k.StartsWith('_')).ToList()) o.Remove(k);
            foreach (var p in o) Strip(p.Value);
        }
        else if (n is JsonArray a) foreach (var x in a) Strip(x);
    }

    JsonObject SessionOf(JsonObject req) => st.Find("Sessions", s => S(s, "Token") == S(req, "Token") && S(s, "ClientId") == S(req, "ClientId"));
    static bool Expired(JsonObject s) => DateTime.Parse(S(s, "Expires"), null, DateTimeStyles.AdjustToUniversal) < DateTime.UtcNow;
    IEnumerable<JsonObject> Customers(Call c) => st.All("Customers").Where(x => I(x, "_Owner") == I(c.Acc, "Id"));
    IEnumerable<JsonObject> Devices(Call c) => st.All("Devices").Where(x => I(x, "_Owner") == I(c.Acc, "Id"));
    JsonObject Device(Call c) => Devices(c).FirstOrDefault(d => I(d, "Id") == I(c.P, "DeviceId"));
    JsonObject Sim(Call c) => st.Find("Sims", s => S(s, "Iccid") == S(c.P, "Iccid") && I(s, "Installer_Id") == I(c.Acc, "Id"));
    IEnumerable<JsonObject> Events(Call c)
    {
        var ids = Devices(c).Select(d => I(d, "Id")).ToHashSet();
        return st.All("Events").Where(e => ids.Contains(I(e, "DeviceId")) && I(e, "ArchivedStatus") == 0);
    }
    static bool ReadBy(JsonObject n, int? account) => n["_ReadBy"].AsArray().Any(x => (int)x == account);

    public int? SessionAccount(JsonObject req)
    {
        lock (st) { var s = SessionOf(req); return s == null || Expired(s) ? null : I(s, "AccountId"); }
    }

    /// <summary>Checks the session (19 unknown, 27 expired) except for sign-in and renewal, runs the handler, saves.</summary>
    public Reply Handle(JsonObject req, byte[] upload, string baseUrl)
    {
        lock (st)
        {
            var m = S(req, "Method") ?? "";
            if (!h.TryGetValue(m, out var f)) return Err(0x32, "Unknown method " + m);
            var c = new Call { Req = req, P = req["Params"] as JsonObject ?? new JsonObject(), Upload = upload, Base = baseUrl };
            if (m != "RegisterClient" && m != "RenewToken")
            {
                c.Session = SessionOf(req);
                if (c.Session == null) return Err(19, "Invalid token");
                if (Expired(c.Session)) return Err(27, "Token expired");
                c.Acc = st.Find("Accounts", a => I(a, "Id") == I(c.Session, "AccountId"));
            }
            var r = f(c);
            st.Save();
            return r;
        }
    }

    object NewToken(JsonObject session, JsonObject a)
    {
        session["Token"] = Guid.NewGuid().ToString("N");
        session["Expires"] = Store.Date(DateTime.UtcNow.AddSeconds(Ttl));
        return new { Token = S(session, "Token"), Language = S(a, "Language"), Company = S(a, "Company"), Email = S(a, "Email"), Firstname = S(a, "Firstname"), Lastname = S(a, "Lastname") };
    }

    JsonObject CustomerOut(Call c, JsonObject x)
    {
        var o = Pub(x);
        var ids = Devices(c).Where(d => I(d, "CustomerId") == I(x, "Id")).Select(d => I(d, "Id")).ToHashSet();
        foreach (var (cls, name) in new[] { (1, "Alarm"), (2, "Fault") })
        {
            var e = st.All("Events").Where(e => ids.Contains(I(e, "DeviceId")) && I(e, "Class") == cls).MaxBy(e => I(e, "Id"));
            if (e == null) continue;
            o[name + "EventId"] = I(e, "Id");
            o[name + "EventDeviceId"] = I(e, "DeviceId");
            o[name + "EventDate"] = S(e, "EventDate");
            o[name + "EventLocalDate"] = S(e, "EventLocalDate");
            o[name + "EventDescription"] = S(e, "Description");
        }
        return o;
    }

    static JsonArray Alarmed(JsonObject d) => new(d["Areas"].AsArray().Where(a => I(a.AsObject(), "Alarm") != 0).Select(a => a.DeepClone()).ToArray());

    JsonObject DeviceOut(JsonObject d)
    {
        var o = Pub(d);
        foreach (var k in new[] { "Areas", "Zones", "Peripherals", "Blinds" }) o.Remove(k);
        o["AlarmedAreas"] = new JsonArray(Alarmed(d).Select(a => (JsonNode)new JsonObject { ["Id"] = I(a.AsObject(), "AreaId"), ["Name"] = S(a.AsObject(), "Name"), ["Alarm"] = 1 }).ToArray());
        return o;
    }

    JsonObject EventOut(JsonObject e)
    {
        var o = Pub(e);
        var d = st.Find("Devices", x => I(x, "Id") == I(e, "DeviceId"));
        var cu = st.Find("Customers", x => I(x, "Id") == I(d, "CustomerId"));
        o["DeviceName"] = S(d, "Name");
        foreach (var k in new[] { "Firstname", "Lastname", "Mobile", "Phone" }) o["Customer" + k] = S(cu, k);
        return o;
    }

    JsonObject NotificationOut(Call c, JsonObject n)
    {
        var o = Pub(n);
        o["Read"] = ReadBy(n, I(c.Acc, "Id")) ? 1 : 0;
        // the list says HasImage only: the app asks GetUserNotificationImage for the picture when it opens one
        return o;
    }

    string AvatarKey(Call c) => $"{I(c.Acc, "Id")}:{I(c.P, "CustomerId") ?? 0}";
    JsonObject AvatarOwner(Call c) => (I(c.P, "CustomerId") ?? 0) == 0 ? c.Acc : Customers(c).FirstOrDefault(x => I(x, "Id") == I(c.P, "CustomerId"));

    /// <summary>The panel a tunnel request names by Handle (from DirectOpen) or by DeviceId: one panel stand-in
    /// memory per device, made on first use from the device's serial, firmware, model and installer code.</summary>
    Panel Tunnel(Call c, out Reply refused)
    {
        var h = S(c.P, "Handle");
        int? id = string.IsNullOrWhiteSpace(h) ? I(c.P, "DeviceId") : handles.TryGetValue(h, out var o) && o.ClientId == S(c.Session, "ClientId") ? o.Device : null;
        var d = Devices(c).FirstOrDefault(x => I(x, "Id") == id);
        refused = d == null ? Err(0x36, "Unknown panel or handle") : I(d, "NetworkStatus") != 4 ? Err(0x36, "The panel is not reachable") : null;
        return refused == null ? PanelOf(d) : null;
    }

    /// <summary>A panel in service starts unlocked; the admin request lock locks it (the SEC then unlocks it).</summary>
    Panel PanelOf(JsonObject d)
    {
        if (!panels.TryGetValue(I(d, "Id").Value, out var p))
        {
            panels[I(d, "Id").Value] = p = new Panel(S(d, "SerialNumber"), $"{S(d, "FirmwareVersionMajor")}.{S(d, "FirmwareVersionMinor")}",
                S(d, "ModelFamily") + I(d, "ModelNumber").Value.ToString("000"), S(d, "_Code") ?? "9999", S(d, "_Sec"));
            p.Write(Panel.Enabled, new byte[] { 1 });
        }
        return p;
    }

    static ulong Address(Call c) => ulong.Parse(S(c.P, "Address"));

    public Handlers(Store store)
    {
        st = store;
        h = new()
        {
            // sign-in and session
            ["RegisterClient"] = c =>
            {
                var a = st.Find("Accounts", x => string.Equals(S(x, "Email"), S(c.P, "Username"), StringComparison.OrdinalIgnoreCase));
                if (a == null) return Err(16, "Unknown user");
                if (S(a, "_Password") != S(c.P, "Password")) return Err(17, "Wrong password");
                if (I(c.P, "Role") != 2) return Err(22, "Wrong role");
                foreach (var old in st.All("Sessions").Where(s => S(s, "ClientId") == S(c.Req, "ClientId"))) st.Remove("Sessions", old);
                var session = new JsonObject { ["ClientId"] = S(c.Req, "ClientId"), ["AccountId"] = I(a, "Id") };
                st.Add("Sessions", session);
                return Ok(NewToken(session, a));
            },
            ["RenewToken"] = c =>
            {
                var s = SessionOf(c.Req);
                return s == null ? Err(19, "Invalid token") : Ok(NewToken(s, st.Find("Accounts", a => I(a, "Id") == I(s, "AccountId"))));
            },
            ["Authenticate"] = c => Ok(new { TTL = ((int)(DateTime.Parse(S(c.Session, "Expires"), null, DateTimeStyles.AdjustToUniversal) - DateTime.UtcNow).TotalSeconds).ToString() }),
            ["UnregisterClient"] = c => { st.Remove("Sessions", c.Session); return Ok(); },
            ["GetUserInfo"] = c => Ok(Pub(c.Acc)),
            ["TestPush"] = c =>
            {
                var p = st.Find("Push", x => S(x, "ClientId") == S(c.Session, "ClientId"));
                if (p == null) return Err(0x12, "No push token for this client");
                p["Badge"] = (I(p, "Badge") ?? 0) + 1;
                Console.WriteLine($"push to {S(p, "PushToken")}: {S(c.P, "Title")} - {S(c.P, "Body")}");
                return Ok();
            },
            // avatars
            ["GetAvatar"] = c => st.S["Avatars"][AvatarKey(c)] is JsonNode b ? new Reply(0, null, Image: Convert.FromBase64String((string)b)) : Err(0x12, "No avatar"),
            ["SetAvatar"] = c =>
            {
                var owner = AvatarOwner(c);
                if (owner == null || c.Upload == null) return Err(0x12, "No customer or no image");
                var ts = Now();
                st.S["Avatars"][AvatarKey(c)] = Convert.ToBase64String(c.Upload);
                owner["AvatarTimestamp"] = ts;
                return new Reply(0, null, Ts: ts);
            },
            ["DeleteAvatar"] = c =>
            {
                var owner = AvatarOwner(c);
                if (owner == null) return Err(0x37, "Unknown customer");
                st.S["Avatars"].AsObject().Remove(AvatarKey(c));
                owner["AvatarTimestamp"] = null;
                return Ok();
            },
            // customers
            ["GetCustomers"] = c => Ok(Customers(c).Where(x => c.P["CustomerId"] == null || I(x, "Id") == I(c.P, "CustomerId")).Select(x => CustomerOut(c, x)).ToList()),
            ["SetCustomer"] = c =>
            {
                var id = I(c.P, "CustomerId") ?? 0;
                var x = Customers(c).FirstOrDefault(y => I(y, "Id") == id);
                if (id != 0 && x == null) return Err(0x37, "Unknown customer");
                if (x == null) st.Add("Customers", x = new JsonObject { ["Id"] = st.NextId(), ["_Owner"] = I(c.Acc, "Id"), ["AvatarTimestamp"] = null });
                foreach (var k in CustomerFields) if (c.P[k] != null) x[k] = S(c.P, k);
                return Ok(I(x, "Id"));
            },
            ["DeleteCustomer"] = c =>
            {
                var x = Customers(c).FirstOrDefault(y => I(y, "Id") == I(c.P, "CustomerId"));
                if (x == null) return Err(0x37, "Unknown customer");
                foreach (var d in Devices(c).Where(d => I(d, "CustomerId") == I(x, "Id"))) d["CustomerId"] = 0;
                st.Remove("Customers", x);
                return Ok();
            },
            ["SetCustomerDevice"] = c =>
            {
                var d = Device(c);
                var id = I(c.P, "CustomerId") ?? 0;
                if (d == null) return Err(0x36, "Unknown panel");
                if (id != 0 && !Customers(c).Any(x => I(x, "Id") == id)) return Err(0x37, "Unknown customer");
                d["CustomerId"] = id;
                return Ok();
            },
            // panels
            ["GetDevices"] = c => Ok(Devices(c).Where(d => c.P["CustomerId"] == null || I(d, "CustomerId") == I(c.P, "CustomerId")).Select(DeviceOut).ToList()),
            ["GetDevicesExtended"] = c =>
            {
                var ids = (c.P["DeviceIds"] as JsonArray ?? new JsonArray()).Select(n => (int)n).ToList();
                return Ok(Devices(c).Where(d => ids.Count == 0 || ids.Contains(I(d, "Id").Value)).ToDictionary(d => S(d, "Id"), d =>
                {
                    var o = Pub(d);
                    o["DeviceId"] = I(d, "Id");
                    o["ModelNumber"] = I(d, "ModelNumber");
                    o["FirmwareVersionMajor"] = I(d, "FirmwareVersionMajor");
                    o["AlarmedAreas"] = Alarmed(d);
                    return o;
                }));
            },
            ["ReadItem"] = c =>
            {
                var p = Device(c)?["Peripherals"].AsArray().Select(n => n.AsObject()).FirstOrDefault(x => I(x, "ItemId") == I(c.P, "ItemId") && I(x, "Type") == I(c.P, "Type"));
                if (p == null) return Err(0x36, "Unknown item");
                return Ok(new
                {
                    Enabled = I(p, "Enabled") == 1, Firmware = S(p, "Firmware"), Missing = I(p, "Missing") == 1,
                    Name = S(p, "Name"), PeripheralType = I(p, "PeripheralType"), Tamper = I(p, "Tamper") == 1, Type = I(p, "Type"),
                    Voltage = D(S(p, "Voltage")), Data = p["_Info"]?.DeepClone() ?? new JsonObject(),
                });
            },
            ["SetDeviceInfo"] = c =>
            {
                var d = Device(c);
                if (d == null) return Err(0x36, "Unknown panel");
                foreach (var k in new[] { "Name", "Address" }) if (c.P[k] != null) d[k] = S(c.P, k);
                foreach (var k in new[] { "Lat", "Lng" }) if (D(S(c.P, k)) != 0) d[k] = D(S(c.P, k));
                return Ok();
            },
            ["AuthenticateCode"] = c =>
            {
                var d = Device(c);
                if (d == null) return Err(0x36, "Unknown panel");
                return S(d, "_Code") != S(c.P, "Code") ? Err(0x12, "Wrong code") : Ok();
            },
            // binding a panel to the installer (the panel's button is pressed through the admin request) and to users
            ["BindInstallerBegin"] = c =>
            {
                var d = st.Find("Devices", x => S(x, "SerialNumber") == S(c.P, "Serial"));
                if (d == null) return Err(95, "Unknown panel");
                if (I(d, "_Owner") is int o && o != 0 && o != I(c.Acc, "Id")) return Err(77, "The panel has another installer");
                d["_Bind"] = new JsonObject { ["Account"] = I(c.Acc, "Id"), ["Pressed"] = false };
                return Ok(new { DeviceId = I(d, "Id"), TTL = 120, TTL2 = 120, DefaultPIN = d["_Code"] == null ? 1 : 0, ModelFamily = S(d, "ModelFamily"), KeyName = "#" });
            },
            ["BindInstallerComplete"] = c =>
            {
                var d = st.Find("Devices", x => I(x, "Id") == I(c.P, "DeviceId"));
                var b = d?["_Bind"] as JsonObject;
                if (b == null || I(b, "Account") != I(c.Acc, "Id")) return Err(75, "No bind request");
                if (!(bool)b["Pressed"]) return Err(75, "The panel has not confirmed yet");
                if (S(c.P, "Code") == "9999") return Err(76, "The panel has confirmed");
                d["_Owner"] = I(c.Acc, "Id");
                d["_Code"] = S(c.P, "Code");
                d["EnrollDate"] = Now();
                d.Remove("_Bind");
                return Ok(new { HasUsers = d["_Users"].AsArray().Count > 0 ? 1 : 0 });
            },
            ["BindUserBegin"] = c =>
            {
                var d = Device(c);
                if (d == null) return Err(0x36, "Unknown panel");
                if (string.IsNullOrWhiteSpace(S(c.P, "Username"))) return Err(0x35, "Missing user name");
                var users = d["_Users"].AsArray();
                if (!users.Any(u => (string)u == S(c.P, "Username"))) users.Add(S(c.P, "Username"));
                return Ok(new { DeviceId = I(d, "Id"), Master = users.Count == 1 ? 1 : 0 });
            },
            // events
            ["CountNewEvents"] = c =>
            {
                var n = Events(c).Where(e => I(e, "New") == 1).ToList();
                return Ok(new { counter_1 = n.Count(e => I(e, "Class") == 1), counter_2 = n.Count(e => I(e, "Class") == 2) });
            },
            ["GetDeviceEvents"] = c =>
            {
                var q = Events(c);
                int? dev = I(c.P, "DeviceId"), cls = I(c.P, "Class"), start = I(c.P, "StartId");
                if (dev != null) q = q.Where(e => I(e, "DeviceId") == dev);
                if (cls != -1) q = q.Where(e => I(e, "Class") == cls);
                if (I(c.P, "New") == 1) q = q.Where(e => I(e, "New") == 1);
                if (I(c.P, "Acknowledgeable") == 1) q = q.Where(e => I(e, "Class") is 1 or 2);
                if (start > 0) q = q.Where(e => I(e, "Id") <= start);
                return Ok(q.OrderByDescending(e => I(e, "Id")).Take(I(c.P, "Limit") ?? 20).Select(EventOut).ToList());
            },
            ["ReadLogEntries"] = c =>
            {
                var d = Device(c);
                if (d == null) return Err(0x36, "Unknown panel");
                var cu = st.Find("Customers", x => I(x, "Id") == I(d, "CustomerId"));
                return Ok(st.All("Events").Where(e => I(e, "DeviceId") == I(d, "Id")).OrderByDescending(e => I(e, "Id")).Take(I(c.P, "Limit") ?? 50).Select(e => new
                {
                    Id = I(e, "Id"), DeviceId = I(e, "DeviceId"), Description = S(e, "Description"), IsRestore = I(e, "IsRestore") == 1,
                    EventDate = S(e, "EventDate"), EventLocalDate = S(e, "EventLocalDate"), AreaNames = new[] { S(d["Areas"][0].AsObject(), "Name") },
                    AreaMask = 1, Agent = "", AgentName = "", Location = "", LocationName = "", Type = S(e, "Type"), Category = S(e, "Category"),
                    Data = "", Info = "", Class = I(e, "Class"), CustomerPhone = S(cu, "Phone"), CustomerMobile = S(cu, "Mobile"),
                }).ToList());
            },
            ["SetEventFlags"] = c =>
            {
                int? start = I(c.P, "StartId"), end = I(c.P, "EndId") ?? start, dev = I(c.P, "DeviceId");
                foreach (var e in Events(c).Where(e => I(e, "DeviceId") == dev && I(e, "Id") >= start && I(e, "Id") <= end))
                    e["ArchivedStatus"] = I(c.P, "ArchivedStatus");
                return Ok();
            },
            ["AcknowledgeAllAlerts"] = c =>
            {
                foreach (var e in Events(c).Where(e => I(e, "New") == 1 && I(e, "Class") == I(c.P, "Class"))) e["New"] = 0;
                return Ok();
            },
            // licences and unlocking: a licence server's answers, always refused
            ["GetLicenses"] = c => Err(72, "No licence available"),
            ["InstallLicense"] = c => Err(72, "No licence available"),
            ["ResetLicenseUsage"] = c => Err(72, "No licence installed"),
            ["ResetSECUsage"] = c => Err(72, "No licence installed"),
            ["GetDeviceUnlockInfo"] = c => Err(73, "The panel cannot be unlocked"),
            ["UnlockRegion"] = c => Err(73, "The panel cannot be unlocked"),
            ["GetDeviceSEC"] = c => Err(116, "Licence expired"),
            // SIMs
            ["SimList"] = c => Ok(st.All("Sims").Where(s => I(s, "Installer_Id") == I(c.Acc, "Id")).Select(Pub).ToList()),
            ["SimBindInstaller"] = c =>
            {
                var s = st.Find("Sims", s => S(s, "Iccid") == S(c.P, "Iccid"));
                if (s == null || I(s, "Installer_Id") is int o && o != 0 && o != I(c.Acc, "Id")) return Err(0x12, "Unknown SIM or SIM of another installer");
                s["Installer_Id"] = I(c.Acc, "Id");
                return Ok();
            },
            ["SimBindOwner"] = c =>
            {
                var s = Sim(c);
                if (s == null) return Err(0x12, "Unknown SIM");
                bool self = I(c.P, "Self") == 1;
                s["Owner_Id"] = self ? I(c.Acc, "Id") : st.NextId();
                s["Owner_Email"] = self ? S(c.Acc, "Email") : S(c.P, "Username");
                s["Owner_Firstname"] = self ? S(c.Acc, "Firstname") : null;
                s["Owner_Lastname"] = self ? S(c.Acc, "Lastname") : null;
                s["Owner_Company"] = self ? S(c.Acc, "Company") : null;
                s["Owner_Role"] = self ? 2 : 1;
                s["ContractState"] = "N";
                return Ok();
            },
            ["SimAcceptContract"] = c =>
            {
                var s = Sim(c);
                if (s == null || S(s, "ContractState") != "N") return Err(0x12, "No contract awaiting signature");
                s["ContractState"] = "A";
                s["StartDate"] = Now();
                s["LastRenewalDate"] = Now();
                s["ExpirationDate"] = Now(365);
                s["Signatory_Id"] = I(c.Acc, "Id");
                s["SignatoryName"] = S(c.Acc, "Firstname") + " " + S(c.Acc, "Lastname");
                return Ok();
            },
            ["SimCancelBindOwner"] = c =>
            {
                var s = Sim(c);
                if (s == null) return Err(0x12, "Unknown SIM");
                foreach (var k in new[] { "Owner_Id", "Owner_Email", "Owner_Firstname", "Owner_Lastname", "Owner_Company", "Owner_Role", "ContractState", "Signatory_Id", "SignatoryName" }) s[k] = null;
                return Ok();
            },
            ["SimCancelContract"] = c =>
            {
                var s = Sim(c);
                if (s == null) return Err(0x12, "Unknown SIM");
                s["ContractState"] = "T";
                return Ok();
            },
            ["SimSetInfo"] = c =>
            {
                var s = Sim(c);
                if (s == null) return Err(0x12, "Unknown SIM");
                s["Name"] = S(c.P, "Name");
                return Ok();
            },
            // the panel tunnel
            ["DirectOpen"] = c =>
            {
                if (Tunnel(c, out var refused) == null) return refused;
                var h = Guid.NewGuid().ToString("N");
                handles[h] = (S(c.Session, "ClientId"), I(c.P, "DeviceId").Value);
                return Ok(h);
            },
            ["DirectClose"] = c => handles.Remove(S(c.P, "Handle") ?? "") ? Ok() : Err(0x12, "Unknown handle"),
            ["DirectCloseAllHandles"] = c =>
            {
                foreach (var k in handles.Where(x => x.Value.ClientId == S(c.Session, "ClientId")).Select(x => x.Key).ToList()) handles.Remove(k);
                return Ok();
            },
            ["PrimeRead"] = c => Tunnel(c, out var refused) is Panel p ? Ok(Convert.ToBase64String(p.Read(Address(c), I(c.P, "Num") ?? 0))) : refused,
            ["PrimeWrite"] = c =>
            {
                if (Tunnel(c, out var refused) is not Panel p) return refused;
                p.Write(Address(c), Convert.FromBase64String(S(c.P, "Data") ?? ""));
                return Ok();
            },
            ["PrimeCommand"] = c =>
            {
                if (Tunnel(c, out var refused) is not Panel p) return refused;
                var answer = p.Command(I(c.P, "Command") ?? 0, Convert.FromBase64String(S(c.P, "Data") ?? ""), I(c.P, "RespLen") ?? 0);
                return answer == null ? Err(0x12, "Unknown command") : Ok(Convert.ToBase64String(answer));
            },
            // broadcast notifications
            ["GetUserNotifications"] = c =>
            {
                int? start = I(c.P, "StartId");
                var q = st.All("Notifications").Where(n => start == null || I(n, "Id") <= start).OrderByDescending(n => I(n, "Id"));
                return Ok(q.Take(I(c.P, "Limit") ?? 15).Select(n => NotificationOut(c, n)).ToList());
            },
            ["SetUserNotificationRead"] = c =>
            {
                int? start = I(c.P, "StartId"), end = I(c.P, "EndId") ?? start;
                foreach (var n in st.All("Notifications").Where(n => I(n, "Id") >= start && I(n, "Id") <= end && !ReadBy(n, I(c.Acc, "Id"))))
                    n["_ReadBy"].AsArray().Add(I(c.Acc, "Id"));
                return Ok();
            },
            ["GetUserNotificationImage"] = c =>
            {
                var n = st.Find("Notifications", n => I(n, "Id") == I(c.P, "NotificationId"));
                if (I(n, "HasImage") != 1) return Err(0x12, "No image");
                return Ok(new { Image = $"{c.Base}/img/{I(n, "Id")}", ImageExpire = Now(30) });
            },
        };
        foreach (var m in new[] { "PrimeRead", "PrimeWrite", "PrimeCommand" }) h["Direct" + m] = h[m];
    }

    /// <summary>The push form posts: activate, setprefs (username = ClientId, password = session token;
    /// empty ones unlink the push token) and setbadge.</summary>
    public Reply Push(string kind, Func<string, string> form)
    {
        lock (st)
        {
            var token = form("token")?.Trim();
            if (string.IsNullOrEmpty(token)) return Err(0x12, "Missing push token");
            var p = st.Find("Push", x => S(x, "PushToken") == token);
            if (p == null) st.Add("Push", p = new JsonObject { ["PushToken"] = token, ["Badge"] = 0 });
            if (kind == "activate") p["Class"] = form("class");
            if (kind == "setbadge") p["Badge"] = 0;
            else if (kind is "activate" or "setprefs")
            {
                var user = form("username");
                var s = st.Find("Sessions", x => S(x, "ClientId") == user && S(x, "Token") == form("password"));
                // A signed-out client's setprefs unties its push entry (found by the token and its ClientId).
                var signedOut = kind == "setprefs" && S(p, "ClientId") == user && st.Find("Sessions", x => S(x, "ClientId") == user) == null;
                if (!string.IsNullOrEmpty(user) && s == null && !signedOut) return Err(19, "Invalid token");
                if (s != null && Expired(s)) return Err(27, "Token expired");
                p["ClientId"] = string.IsNullOrEmpty(user) || signedOut ? null : user;
            }
            else return Err(0x32, "Unknown push request");
            st.Save();
            return Ok();
        }
    }

    /// <summary>press: the panel's button (confirms a pending bind; VIRT_PULSANTE to the installer's WebSocket).
    /// event: raises an event (class, type, category, description) on the panel and tells its installer.
    /// lock: locks the panel (programming lock, command 34).</summary>
    public (Reply, List<(int, string)>) Admin(string action, Func<string, string> q)
    {
        lock (st)
        {
            var sends = new List<(int, string)>();
            if (action == "notify")
            {
                st.Add("Notifications", Store.Notification(st.NextId(), Now(), q("title") ?? "Avviso", q("type") ?? "text", q("content") ?? "", false));
                st.Save();
                return (Ok(), sends);
            }
            var d = st.Find("Devices", x => S(x, "Id") == q("device") || S(x, "SerialNumber") == q("serial"));
            if (d == null) return (Err(0x36, "Unknown panel"), sends);
            if (action == "press")
            {
                var b = d["_Bind"] as JsonObject;
                if (b != null) b["Pressed"] = true;
                if ((b != null ? I(b, "Account") : I(d, "_Owner")) is int a && a != 0) sends.Add((a, WsMessage(d, "STD", "VIRT_PULSANTE", 0, "", a)));
            }
            else if (action == "event")
            {
                int cls = int.TryParse(q("class"), out var k) ? k : 1;
                string category = q("category") ?? (cls == 1 ? "ALARM" : cls == 2 ? "FAULT" : "CLOUD"), description = q("description") ?? category;
                st.Add("Events", Store.Event(st.NextId(), I(d, "Id").Value, cls, q("type") ?? category, category, description, q("restore") == "1" ? 1 : 0, Now(), cls is 1 or 2 ? 1 : 0));
                if (I(d, "_Owner") is int a && a != 0) sends.Add((a, WsMessage(d, "EVT", category, cls, description, 0)));
            }
            else if (action == "lock") PanelOf(d).Write(Panel.Enabled, new byte[] { 0 });
            else return (Err(0x32, "Unknown admin request"), sends);
            st.Save();
            return (Ok(), sends);
        }
    }

    static string WsMessage(JsonObject d, string type, string category, int cls, string info, int agent) => JsonSerializer.Serialize(new
    {
        Type = "event", ts = Now(),
        Data = new
        {
            DeviceEvent_Id = 0, Device_Id = I(d, "Id"), Connection = 0, EventDate = Now(), Category = category, Data = "", Info = info,
            IsRestore = false, AreaMask = 0, AreaNames = "", Agent = 0, AgentName = "", Location = 0, LocationName = "", Type = type,
            Class = cls, Alert_Id = 0, ActionType = "", ActionName = "", Payload = new { Agent = agent, Location = 0, AreaMask = 0 },
        },
    });

    public string AddressAt(string lat, string lng)
    {
        lock (st) return S(st.Find("Devices", d => Math.Abs(D(S(d, "Lat")) - D(lat)) < 0.001 && Math.Abs(D(S(d, "Lng")) - D(lng)) < 0.001 && S(d, "Address") != ""), "Address");
    }

    public byte[] NotificationImage(int id)
    {
        lock (st) return S(st.Find("Notifications", n => I(n, "Id") == id), "_Image") is string b ? Convert.FromBase64String(b) : null;
    }
}
