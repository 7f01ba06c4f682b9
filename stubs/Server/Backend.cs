// Stand-in for the two kinds of server LiveTrace talks to, which can't be had here: the central server
// (accounts, one-time codes, access to students, app version) and each institution's server (records,
// trips, in-memory values such as vehicle positions and card swipes), served under /insti/{code}/.
// The data lives in memory, loaded at start from data.json; codes and tokens are random, and a code
// is printed on the console in place of an SMS or e-mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LiveTrace.Models;

namespace StubServer
{
    public class Account
    {
        public string User { get; set; }
        public string Pass { get; set; }
        public List<ExtEntityAccessInfo> Students { get; set; } = new List<ExtEntityAccessInfo>();
    }

    public class Insti
    {
        public string Code { get; set; }
        public long CoreUid { get; set; }
        public List<JObject> Records { get; set; } = new List<JObject>();
        public List<JObject> Trips { get; set; } = new List<JObject>();
        public Dictionary<string, JToken> InMemory { get; set; } = new Dictionary<string, JToken>();
    }

    public class Data
    {
        public AppVersionResp.AppVersionRespBody AppVersion { get; set; }
        public List<Account> Accounts { get; set; }
        public List<Insti> Institutions { get; set; }
    }

    /// <summary>
    /// A request that waits for its one-time code.
    /// </summary>
    public class Pending
    {
        public string Code;
        public object Request;
    }

    public class Backend
    {
        public WebApplication App { get; private set; }
        public Data Data { get; private set; }
        /// <summary>
        /// Keyed by flow and user, such as "signup:USER".
        /// </summary>
        public Dictionary<string, Pending> Pending { get; } = new Dictionary<string, Pending>();

        readonly string uuid = Guid.NewGuid().ToString();
        readonly Dictionary<string, string> userTokens = new Dictionary<string, string>();
        readonly Dictionary<string, string> remoteTokens = new Dictionary<string, string>();
        readonly Dictionary<string, string> genericPasswords = new Dictionary<string, string>();
        readonly Dictionary<string, ExtEntityAccessInfo> validatedAccess = new Dictionary<string, ExtEntityAccessInfo>();

        public static Backend Build(string[] args, string dataFile = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var backend = new Backend { App = builder.Build() };
            var json = File.ReadAllText(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            backend.Data = JsonConvert.DeserializeObject<Data>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            backend.map();
            return backend;
        }

        static string newToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

        object reply(object response, long code = 0, string description = "OK")
        {
            return new { response, server = new Server { DateTime = DateTimeOffset.Now, Uuid = uuid }, status = new Status { Code = code, Description = description } };
        }

        object fail(string description) => reply(null, 1, description);

        object invalidToken() => reply(null, Status.STATUS_INVALID_TOKEN.Code, Status.STATUS_INVALID_TOKEN.Description);

        void post<TReq>(string path, Func<TReq, HttpContext, object> handler)
        {
            App.MapPost(path, async (HttpContext context) =>
            {
                var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
                var request = JsonConvert.DeserializeObject<TReq>(body);
                object result;
                lock (this) result = handler(request, context);
                return Results.Content(JsonConvert.SerializeObject(result), "application/json");
            });
        }

        /// <summary>
        /// The signed-in account whose token the header carries, or null.
        /// </summary>
        Account accountOf(Header header)
        {
            if (header?.Token == null || !userTokens.TryGetValue(header.Token, out var user)) return null;
            return Data.Accounts.FirstOrDefault(account => account.User == user);
        }

        /// <summary>
        /// The institution of the route, when the header's token was handed out for it.
        /// </summary>
        Insti institutionOf(HttpContext context, object header)
        {
            var token = header == null ? null : (string)JObject.FromObject(header)["token"];
            var code = (string)context.Request.RouteValues["code"];
            if (token == null || !remoteTokens.TryGetValue(token, out var tokenCode) || tokenCode != code) return null;
            return Data.Institutions.FirstOrDefault(insti => insti.Code == code);
        }

        static bool matches(JToken model, List<KeyValue> keyValues, string andOr)
        {
            if (model == null || keyValues == null || keyValues.Count == 0) return false;
            var results = keyValues.Select(keyValue => keyValue.Value != null && (string)model.SelectToken(keyValue.Key) == keyValue.Value);
            return andOr == "or" ? results.Any(r => r) : results.All(r => r);
        }

        /// <summary>
        /// The record of the entity that the search key values find; null when none is found.
        /// </summary>
        JObject findEntity(string serverCode, string entityType, List<KeyValue> searchKeyVals, string searchAndOr)
        {
            var insti = Data.Institutions.FirstOrDefault(i => i.Code == serverCode);
            return insti?.Records.FirstOrDefault(record => (string)record["type"] == entityType && matches(record["model"], searchKeyVals, searchAndOr));
        }

        /// <summary>
        /// Checks that the student exists and that the user is one of its registered contacts.
        /// </summary>
        string checkAccess(string serverCode, string entityType, List<KeyValue> searchKeyVals, string searchAndOr, List<KeyValue> matchKeyVals, string matchAndOr, string user)
        {
            if (!Data.Institutions.Any(insti => insti.Code == serverCode)) return "Unknown school code";
            var entity = findEntity(serverCode, entityType, searchKeyVals, searchAndOr);
            if (entity == null) return "No student found with this UID";
            var ownMatches = matchKeyVals?.Where(keyValue => keyValue.Value == user).ToList();
            if (!matches(entity["model"], ownMatches, matchAndOr)) return "This e-mail or mobile is not registered for the student";
            return null;
        }

        void sendCode(string flow, string user, object request)
        {
            var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            Pending[flow + ":" + user] = new Pending { Code = code, Request = request };
            Console.WriteLine("code " + code + " sent to " + user);
        }

        /// <summary>
        /// The waiting request of the flow when the code is its own; it is used up.
        /// </summary>
        object takePending(string flow, string user, string code)
        {
            var key = flow + ":" + user;
            if (code == null || !Pending.TryGetValue(key, out var pending) || pending.Code != code) return null;
            Pending.Remove(key);
            return pending.Request;
        }

        static ExtEntityAccessInfo accessInfo(string serverCode, string entityType, string searchAndOr, string matchAndOr, List<KeyValue> searchKeyVals, List<KeyValue> matchKeyVals)
        {
            return new ExtEntityAccessInfo { ServerCode = serverCode, EntityType = entityType, SearchAndOr = searchAndOr, MatchAndOr = matchAndOr, SearchKeyVals = searchKeyVals, MatchKeyVals = matchKeyVals };
        }

        static string base64Json(object model) => Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model)));

        void map()
        {
            post<AppVersionReq>("/app/version", (request, context) => reply(Data.AppVersion));

            post<AuthReq>("/auth/public", (request, context) =>
            {
                var account = Data.Accounts.FirstOrDefault(a => a.User == request.Request?.User && a.Pass == request.Request?.Pass);
                if (account == null) return fail("Invalid user or password");
                var token = newToken();
                userTokens[token] = account.User;
                return reply(new AuthResp.AuthRespBody { Token = token });
            });

            post<RemoteInstiInfoReq>("/institution/info", (request, context) =>
            {
                var insti = Data.Institutions.FirstOrDefault(i => i.Code == request.Request?.InstitutionCode);
                if (insti == null) return fail("Unknown school code");
                return reply(new RemoteInstiInfoResp.RemoteInstiInfoRespBody { CoreUid = insti.CoreUid });
            });

            post<SignUpReq>("/signup/initiate", (request, context) =>
            {
                var r = request.Request;
                var error = checkAccess(r.InstitutionCode, r.EntityType, r.SearchKeyVals, r.SearchAndOr, r.MatchKeyVals, r.MatchAndOr, r.User);
                if (error != null) return fail(error);
                if (Data.Accounts.Any(a => a.User == r.User)) return fail("This e-mail or mobile is already registered, please sign in");
                sendCode("signup", r.User, r);
                return reply(new SignUpResp.SignUpRespBody());
            });

            post<ApproveSignUpReq>("/signup/approve", (request, context) =>
            {
                var signUp = takePending("signup", request.Request?.User, request.Request?.Otp) as SignUpReq.SignUpReqBody;
                if (signUp == null) return fail("The code is not valid");
                Data.Accounts.Add(new Account
                {
                    User = signUp.User,
                    Pass = request.Request.Pass,
                    Students = { accessInfo(signUp.InstitutionCode, signUp.EntityType, signUp.SearchAndOr, signUp.MatchAndOr, signUp.SearchKeyVals, signUp.MatchKeyVals) }
                });
                return reply(null);
            });

            post<ForgotPassReq>("/forgotpass/initiate", (request, context) =>
            {
                if (!Data.Accounts.Any(a => a.User == request.Request?.User)) return fail("No account is registered with this e-mail or mobile");
                sendCode("forgotpass", request.Request.User, request.Request);
                return reply(new ForgotPassResp.ForgotPassRespBody());
            });

            post<ApproveForgotPassReq>("/forgotpass/approve", (request, context) =>
            {
                if (takePending("forgotpass", request.Request?.User, request.Request?.Otp) == null) return fail("The code is not valid");
                Data.Accounts.First(a => a.User == request.Request.User).Pass = request.Request.Pass;
                return reply(null);
            });

            post<ValidateExtAccessReq>("/extaccess/initiate", (request, context) =>
            {
                var account = accountOf(request.Header);
                if (account == null) return invalidToken();
                var r = request.Request;
                var error = checkAccess(r.InstitutionCode, r.EntityType, r.SearchKeyVals, r.SearchAndOr, r.MatchKeyVals, r.MatchAndOr, account.User);
                if (error != null) return fail(error);
                sendCode("extaccess", account.User, r);
                return reply(new ValidateExtAccessResp.ValidateExtAccessRespBody());
            });

            post<ApproveValidateExtAccessReq>("/extaccess/approve", (request, context) =>
            {
                var account = accountOf(request.Header);
                if (account == null) return invalidToken();
                var r = takePending("extaccess", account.User, request.Request?.Otp) as ValidateExtAccessReq.ValidateExtAccessReqBody;
                if (r == null) return fail("The code is not valid");
                validatedAccess[account.User] = accessInfo(r.InstitutionCode, r.EntityType, r.SearchAndOr, r.MatchAndOr, r.SearchKeyVals, r.MatchKeyVals);
                return reply(null);
            });

            post<AddExtEntityAccessToProfileReq>("/extaccess/add", (request, context) =>
            {
                var account = accountOf(request.Header);
                if (account == null) return invalidToken();
                var info = request.Request?.ExtEntityAccessInfo;
                var success = info != null && validatedAccess.TryGetValue(account.User, out var validated)
                    && JToken.DeepEquals(JToken.FromObject(validated), JToken.FromObject(info));
                if (success)
                {
                    validatedAccess.Remove(account.User);
                    account.Students.Add(info);
                }
                return reply(new AddExtEntityAccessToProfileResp.AddStudToProfileRespBody { Success = success });
            });

            post<FetchExtEntityAccessReq>("/extaccess/list", (request, context) =>
            {
                var account = accountOf(request.Header);
                if (account == null) return invalidToken();
                var list = account.Students.Select(info =>
                {
                    var entity = findEntity(info.ServerCode, info.EntityType, info.SearchKeyVals, info.SearchAndOr);
                    var remoteToken = newToken();
                    remoteTokens[remoteToken] = info.ServerCode;
                    return new ExtAccess
                    {
                        ExtEntityAccessInfo = info,
                        ExtEntityAccessData = new ExtEntityAccessData
                        {
                            ServerUrl = context.Request.Scheme + "://" + context.Request.Host + "/insti/" + info.ServerCode + "/",
                            AccessAllowed = entity != null,
                            CoreUid = entity == null ? 0 : (long)entity["coreUid"],
                            RemoteToken = remoteToken,
                            ModelJsonBase64 = entity == null ? null : base64Json(entity["model"])
                        }
                    };
                }).ToList();
                return reply(new FetchExtEntityAccessResp.FetchExtEntityAccessRespBody { ExtAccessList = list });
            });

            post<FetchProfileReq>("/profile", (request, context) =>
            {
                var account = accountOf(request.Header);
                if (account == null) return invalidToken();
                return reply(new FetchProfileResp.FetchProfileRespBody { ModelJsonBase64 = base64Json(new { user = account.User, students = account.Students }) });
            });

            mapInstitution();
        }

        void mapInstitution()
        {
            post<CoreInfoReq>("/insti/{code}/coreinfos", (request, context) =>
            {
                var insti = institutionOf(context, request.Header);
                if (insti == null) return invalidToken();
                var r = request.Request;
                IEnumerable<JObject> records = insti.Records.Where(record => (string)record["type"] == r.Type && RecordFilter.Matches(record, r.FetchOption?.Operation));
                if (r.FetchOption?.OrderBy?.ColName != null)
                {
                    var orderBy = r.FetchOption.OrderBy;
                    records = records.OrderBy(record => record[orderBy.ColName], Comparer<JToken>.Create((a, b) => RecordFilter.Compare(a, b) * (orderBy.Ascending ? 1 : -1)));
                }
                var found = records.ToList();
                var pagination = r.Pagination ?? new Pagination { PageNum = 1, PerPage = found.Count };
                var page = found.Skip((int)((Math.Max(pagination.PageNum, 1) - 1) * pagination.PerPage)).Take((int)pagination.PerPage);
                return reply(new
                {
                    coreInfos = page.Select(record => new { coreData = record }),
                    pagination = new Pagination { ItemCount = found.Count, PageNum = pagination.PageNum, PerPage = pagination.PerPage }
                });
            });

            post<FetchCoreDataReq>("/insti/{code}/coredata", (request, context) =>
            {
                var insti = institutionOf(context, request.Header);
                if (insti == null) return invalidToken();
                var record = insti.Records.FirstOrDefault(rec => (long)rec["coreUid"] == request.Request?.CoreUid && (string)rec["type"] == request.Request.Type);
                if (record == null) return fail("Record not found");
                return reply(new { coreData = record });
            });

            post<InMemoryReq>("/insti/{code}/inmemory", (request, context) =>
            {
                var insti = institutionOf(context, request.Header);
                if (insti == null) return invalidToken();
                var keyValues = (request.Request?.Keys ?? new string[0]).Where(insti.InMemory.ContainsKey)
                    .Select(key => new KeyValue { Key = key, Value = insti.InMemory[key].ToString(Formatting.None) }).ToArray();
                return reply(new InMemoryResp.InMemoryRespBody { KeyValues = keyValues });
            });

            post<SyncActiveTripsReq>("/insti/{code}/trips/sync", (request, context) =>
            {
                var insti = institutionOf(context, request.Header);
                if (insti == null) return invalidToken();
                var groups = request.Request?.TravelGroupIds ?? new List<long>();
                var trips = new List<TripData>();
                for (var day = 0; day < Math.Max(request.Request?.NumOfDays ?? 1, 1); day++)
                {
                    var date = DateTime.Today.AddDays(day);
                    foreach (var trip in insti.Trips.Where(t => groups.Contains((long)t["groupId"])))
                    {
                        var tripData = trip.ToObject<TripData>();
                        tripData.StartsAt = new DateTimeOffset(date + TimeSpan.Parse((string)trip["startTime"]));
                        tripData.EndsAt = new DateTimeOffset(date + TimeSpan.Parse((string)trip["endTime"]));
                        trips.Add(tripData);
                    }
                }
                return reply(new SyncActiveTripsResp.SyncActiveTripsRespBody { LastSyncTime = DateTimeOffset.Now, TripDataList = trips });
            });

            post<CreateAuthGenericReq>("/insti/{code}/auth/create", (request, context) =>
            {
                var insti = institutionOf(context, request.Header);
                if (insti == null) return invalidToken();
                var r = request.Request;
                if (string.IsNullOrEmpty(r?.UserName) || insti.Records.Any(rec => (string)rec["type"] == "authGeneric" && (string)rec["str00"] == r.UserName))
                    return fail("This user name can't be used");
                var record = new JObject
                {
                    ["coreUid"] = insti.Records.Max(rec => (long)rec["coreUid"]) + 1,
                    ["type"] = "authGeneric",
                    ["str00"] = r.UserName,
                    ["str01"] = r.UserRefEntityType,
                    ["str02"] = r.UserRefKeyUserIdSsv,
                    ["createdOn"] = DateTimeOffset.Now
                };
                insti.Records.Add(record);
                genericPasswords[insti.Code + ":" + r.UserName] = r.Password;
                var token = newToken();
                remoteTokens[token] = insti.Code;
                return reply(new { coreData = record, token });
            });

            post<AuthGenericEntityReq>("/insti/{code}/auth/temp", (request, context) =>
            {
                var code = (string)context.Request.RouteValues["code"];
                var r = request.Request;
                var user = Data.Institutions.FirstOrDefault(i => i.Code == code)?.Records.FirstOrDefault(rec => (string)rec["type"] == "authGeneric"
                    && (string)rec["str00"] == r?.UserName && (string)rec["str01"] == r.EntityType && (string)rec["str02"] == r.KeyUserIdSsv);
                var keysMatch = user != null && r.KeyValues != null && r.KeyValues.All(keyValue => keyValue.Key == "password"
                    ? genericPasswords[code + ":" + r.UserName] == keyValue.Value
                    : RecordFilter.Text(user[keyValue.Key]) == keyValue.Value);
                if (!keysMatch) return fail("Invalid user or key values");
                var token = newToken();
                remoteTokens[token] = code;
                return reply(new AuthGenericEntityResp.AuthGenericEntityRespBody { Token = token });
            });
        }
    }
}
