// Stand-in for the content API server: the state it keeps for the run (accounts by number, OTP
// codes, PINs and attempts, profiles, bookmarks, ratings, usage seconds and history) and the
// answers computed from it, in the JSON keys the client's models read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace ContentApi
{
    public sealed class ContentState(Seed seed)
    {
        const int PinAttempts = 3;
        static readonly TimeSpan PinLock = TimeSpan.FromSeconds(30);
        static readonly TimeSpan OtpLife = TimeSpan.FromMinutes(10);

        readonly object gate = new object();
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Dictionary<string, (string Code, DateTime Expires)> otps = new Dictionary<string, (string, DateTime)>();
        readonly List<(string To, string Text)> outbox = new List<(string, string)>();
        readonly Dictionary<int, long> watched = new Dictionary<int, long>();
        int lastProfileId;

        public Seed Seed { get; } = seed;

        // ---- In-process calls for tests (no HTTP route leads here) ----

        /// <summary>
        /// Marks the account paid, as the operator's billing would after a confirmed charge.
        /// </summary>
        public void MarkPaid(string accountId, string serviceCode = null)
        {
            lock (gate)
            {
                var account = accounts[accountId];
                account.ServiceCode = serviceCode ?? account.RequestedCode ?? "MONTHLY";
                account.PaidFrom = DateTime.Now;
                account.PaidUntil = account.PaidFrom.Value.AddDays(account.ServiceCode == "WEEKLY" ? 7 : 30);
            }
        }

        /// <summary>
        /// The last SMS the server sent to a number (OTP code or PIN reminder), or null.
        /// </summary>
        public string LastSms(string msisdn)
        {
            lock (gate)
            {
                return outbox.LastOrDefault(m => m.To == msisdn).Text;
            }
        }

        /// <summary>
        /// The app versions the server's settings publish: an app older than Min must update, one
        /// older than Latest may (set as a new release would set them).
        /// </summary>
        public (string Min, string Latest) AppVersions
        {
            get { lock (gate) return ((string)Seed.AppConfig["minVersion"], (string)Seed.AppConfig["latestVersion"]); }
            set { lock (gate) (Seed.AppConfig["minVersion"], Seed.AppConfig["latestVersion"]) = (value.Min, value.Latest); }
        }

        /// <summary>
        /// Drops the account, as the operator's back office does for a ceased line.
        /// </summary>
        public void Forget(string accountId)
        {
            lock (gate)
            {
                accounts.Remove(accountId);
            }
        }

        /// <summary>
        /// The rating (1 to 3) a profile of the account gave a content, or null.
        /// </summary>
        public int? RatingOf(string accountId, int profileId, int contentId)
        {
            lock (gate)
            {
                return accounts[accountId].Ratings.TryGetValue((profileId, contentId), out var rating) ? rating : null;
            }
        }

        public string AccountIdOf(string msisdn)
        {
            lock (gate)
            {
                return accounts.Values.FirstOrDefault(a => a.Msisdn == msisdn)?.Id;
            }
        }

        // ---- Identification by number and SMS code ----

        public JsonObject SendOtp(string msisdn)
        {
            if (msisdn.Length < 8 || !msisdn.All(char.IsAsciiDigit))
            {
                return Ko("Numero di cellulare non valido");
            }
            var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("000000");
            lock (gate)
            {
                otps[msisdn] = (code, DateTime.UtcNow + OtpLife);
                Sms(msisdn, "Il tuo codice EvriNia è " + code + ". Vale 10 minuti.");
            }
            return Ok("Ti abbiamo inviato un SMS con il codice");
        }

        /// <summary>
        /// A right code answers the number's account id; the account (with its main profile) is
        /// made on the number's first success.
        /// </summary>
        public JsonObject CheckOtp(string msisdn, string otp)
        {
            lock (gate)
            {
                if (!otps.TryGetValue(msisdn, out var sent) || sent.Expires < DateTime.UtcNow)
                {
                    return Ko("Codice scaduto o mai richiesto: chiedi un nuovo codice");
                }
                if (otp != sent.Code)
                {
                    return Ko("Codice errato: controlla l'SMS e riprova");
                }
                otps.Remove(msisdn);
                var account = accounts.Values.FirstOrDefault(a => a.Msisdn == msisdn);
                if (account == null)
                {
                    account = new Account { Id = Guid.NewGuid().ToString("N"), Msisdn = msisdn };
                    account.Profiles.Add(NewProfile(++lastProfileId, true));
                    accounts[account.Id] = account;
                }
                return Ok("Numero verificato", ("id", account.Id));
            }
        }

        // ---- App config and labels (from the seed) ----

        /// <summary>
        /// The settings, purchase items and DRM address, with the seed's paths made addresses on
        /// this server; with a platform and version (sent with "-" for "."), whether the app must,
        /// may or need not be updated.
        /// </summary>
        public JsonObject AppConfig(string so, string version, string baseUrl)
        {
            var c = Seed.AppConfig;
            var answer = Ok("OK", ("config", Seed.Absolute(c["config"], baseUrl)), ("drmInformation", Seed.Absolute(c["drmInformation"], baseUrl)),
                ("subscriptionTMPItems", Seed.Absolute(c["subscriptionTMPItems"], baseUrl)), ("purchaseItemsiOS", Seed.Absolute(c["purchaseItemsiOS"], baseUrl)));
            if (version == null)
            {
                return answer;
            }
            if (!Version.TryParse(version.Replace('-', '.'), out var v) || !new[] { "android", "ios" }.Contains(so.ToLowerInvariant()))
            {
                return Ko("Piattaforma o versione non valida");
            }
            var published = AppVersions;
            answer["versioningmodel"] = new JsonObject
            {
                ["forceupgrade"] = v < Version.Parse(published.Min) ? "REQUIRED" : v < Version.Parse(published.Latest) ? "OPTIONAL" : "NOT REQUIRED",
                ["messageVersioning"] = (string)c["messageVersioning"],
                ["urlstore"] = baseUrl + (string)c["urlstore"]
            };
            return answer;
        }

        public JsonObject Labels()
            => Ok("OK", ("LabelsPage", Seed.Labels["LabelsPage"].DeepClone()), ("LabelsPopUp", Seed.Labels["LabelsPopUp"].DeepClone()));

        // ---- Account, terms, PIN ----

        public JsonObject GetAccount(string aid)
        {
            return For(aid, a => Ok("OK",
                ("haspin", a.Pin != null),
                ("forceTermCondition", a.ForceTerms),
                ("serviceStatus", a.Paid ? "ACTIVE" : "INACTIVE"),
                ("serviceCode", a.Paid ? a.ServiceCode : null),
                ("serviceActivationDate", a.Paid ? a.PaidFrom.Value.ToString("yyyy-MM-dd") : null),
                ("serviceEndDate", a.Paid ? a.PaidUntil.Value.ToString("yyyy-MM-dd") : null),
                ("profiles", new JsonArray(a.Profiles.Select(p => p.DeepClone()).ToArray()))));
        }

        public JsonObject AcceptTerms(string aid)
        {
            return For(aid, a =>
            {
                a.ForceTerms = false;
                return Ok("Condizioni accettate", ("HasRefreshedTermsAndCondition", true));
            });
        }

        public JsonObject SetPin(string aid, string pin)
        {
            return For(aid, a =>
            {
                if (pin.Length != 4 || !pin.All(char.IsAsciiDigit))
                {
                    return Ko("Il PIN deve essere di 4 cifre");
                }
                a.Pin = pin;
                a.Attempts = PinAttempts;
                return Ok("PIN salvato");
            });
        }

        public JsonObject SendPin(string aid)
        {
            return For(aid, a =>
            {
                if (a.Pin == null)
                {
                    return Ko("Non hai ancora creato un PIN");
                }
                Sms(a.Msisdn, "Il PIN dei grandi di EvriNia è " + a.Pin + ".");
                return Ok("Ti abbiamo inviato il PIN via SMS");
            });
        }

        /// <summary>
        /// Three wrong PINs in a row lock the check for 30 seconds (the app's countdown); after the
        /// lock, or after a right PIN, the attempts start again from three.
        /// </summary>
        public JsonObject VerifyPin(string aid, string pin)
        {
            var answer = For(aid, a =>
            {
                if (a.Pin == null)
                {
                    return Ko("Non hai ancora creato un PIN", "KO_NO_PIN");
                }
                if (a.Attempts == 0 && DateTime.UtcNow < a.LockedUntil)
                {
                    return Ko("Troppi tentativi: riprova fra poco", "KO_PIN_0_ATTEMPTS_REMAINING", ("remainingattempts", 0));
                }
                if (pin == a.Pin)
                {
                    a.Attempts = PinAttempts;
                    return Ok("PIN corretto", ("valid", true), ("remainingattempts", a.Attempts));
                }
                a.Attempts = (a.Attempts == 0 ? PinAttempts : a.Attempts) - 1;
                if (a.Attempts == 0)
                {
                    a.LockedUntil = DateTime.UtcNow + PinLock;
                    return Ko("PIN errato: nessun tentativo rimasto", "KO_PIN_0_ATTEMPTS_REMAINING", ("remainingattempts", 0));
                }
                return Ko("PIN errato", "KO_WRONG_PIN", ("remainingattempts", a.Attempts));
            });
            answer["valid"] ??= false;
            return answer;
        }

        // ---- Profiles ----

        public JsonObject AddProfile(string aid, ProfileQuery q)
        {
            return For(aid, a =>
            {
                var profile = NewProfile(lastProfileId + 1, false);
                var error = Apply(profile, q);
                if (error != null)
                {
                    return Ko(error);
                }
                lastProfileId++;
                a.Profiles.Add(profile);
                return Ok("Profilo creato", ("profile", profile.DeepClone()));
            });
        }

        public JsonObject ChangeProfile(string aid, int id, ProfileQuery q)
        {
            return ForProfile(aid, id, null, (a, profile) =>
            {
                var changed = (JsonObject)profile.DeepClone();
                var error = Apply(changed, q);
                if (error != null)
                {
                    return Ko(error);
                }
                a.Profiles[a.Profiles.IndexOf(profile)] = changed;
                return Ok("Profilo modificato", ("profile", changed.DeepClone()));
            });
        }

        public JsonObject RemoveProfile(string aid, int id)
        {
            return ForProfile(aid, id, null, (a, profile) =>
            {
                if ((bool)profile["IsDefault"])
                {
                    return Ko("Il profilo principale non si può eliminare");
                }
                a.Profiles.Remove(profile);
                return Ok("Profilo eliminato", ("profile", profile.DeepClone()));
            });
        }

        public JsonObject GetProfile(string aid, int id)
            => ForProfile(aid, id, null, (a, profile) => Ok("OK", ("profile", profile.DeepClone())));

        // ---- Subscription (operator billing) ----

        /// <summary>
        /// The operator never confirms a charge here: the answer is unpaid unless the account was
        /// already marked paid by a test's own in-process call. The offer asked for is kept.
        /// </summary>
        public JsonObject Purchase(string aid, string offerId)
        {
            return For(aid, a =>
            {
                if (a.Paid)
                {
                    return Ok("Abbonamento già attivo");
                }
                var offer = Seed.AppConfig["subscriptionTMPItems"].AsArray().FirstOrDefault(o => (string)o["ContentNodeId"] == offerId);
                if (offerId != null && offer == null)
                {
                    return Ko("Offerta non trovata");
                }
                a.RequestedCode = (string)offer?["serviceCode"] ?? a.RequestedCode;
                return Ko("Pagamento non riuscito: l'operatore non ha confermato l'addebito", "KO_NOT_PAID");
            });
        }

        public JsonObject EndSubscription(string aid)
        {
            return For(aid, a =>
            {
                if (!a.Paid)
                {
                    return Ko("Nessun abbonamento attivo");
                }
                a.PaidFrom = a.PaidUntil = null;
                a.ServiceCode = null;
                return Ok("Abbonamento disattivato");
            });
        }

        public JsonObject Campaign(JsonObject request)
        {
            return For((string)request?["idaccount"] ?? "", a =>
            {
                a.Campaign = (string)request["url"];
                return Ok("Campagna registrata");
            });
        }

        // ---- Playing: bookmarks, ratings, usage, history, report ----

        public JsonObject GetBookmark(string aid, int id, int profileId)
            => ForProfile(aid, profileId, id, (a, p) => Ok("OK", ("bookmark", a.Bookmarks.GetValueOrDefault((profileId, id)))));

        public JsonObject SetBookmark(string aid, int id, int profileId, int bookmark)
        {
            return ForProfile(aid, profileId, id, (a, p) =>
            {
                if (bookmark < 0)
                {
                    return Ko("Posizione non valida");
                }
                a.Bookmarks[(profileId, id)] = bookmark;
                a.Seen.Add((profileId, id, DateTime.Now));
                return Ok("Posizione salvata", ("bookmark", bookmark));
            });
        }

        public JsonObject Rate(string aid, int id, int profileId, int rating)
        {
            return ForProfile(aid, profileId, id, (a, p) =>
            {
                if (rating < 1 || rating > 3)
                {
                    return Ko("Voto non valido");
                }
                a.Ratings[(profileId, id)] = rating;
                return Ok("Grazie per il voto");
            });
        }

        /// <summary>
        /// Adds the seconds to the profile's day, under the content's report row; seconds sent
        /// from 08:00 to 19:59 count as day use, the rest as night use (the app's own split).
        /// </summary>
        public JsonObject Track(string aid, int id, int profileId, int duration)
        {
            return ForProfile(aid, profileId, id, (a, p) =>
            {
                if (duration < 0)
                {
                    return Ko("Durata non valida");
                }
                var now = DateTime.Now;
                var key = (profileId, now.Date, Seed.UsageName(Seed.Find(id)));
                if (!a.Usage.TryGetValue(key, out var seconds))
                {
                    a.Usage[key] = seconds = new long[2];
                }
                seconds[now.Hour >= 8 && now.Hour < 20 ? 0 : 1] += duration;
                watched[id] = watched.GetValueOrDefault(id) + duration;
                a.Seen.Add((profileId, id, now));
                return Ok("Utilizzo registrato");
            });
        }

        /// <summary>
        /// The profile's seconds of the days from startDate to endDate, one row per kind.
        /// </summary>
        public JsonObject Report(string aid, int profileId, string startDate, string endDate)
        {
            return ForProfile(aid, profileId, null, (a, p) =>
            {
                if (!DateTime.TryParseExact(startDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start)
                    || !DateTime.TryParseExact(endDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var end)
                    || end < start)
                {
                    return Ko("Intervallo di date non valido");
                }
                var rows = a.Usage.Where(u => u.Key.Profile == profileId && u.Key.Day >= start && u.Key.Day <= end)
                    .GroupBy(u => u.Key.Name, u => u.Value).OrderBy(g => g.Key)
                    .Select(g => (JsonNode)new JsonObject
                    {
                        ["name"] = g.Key,
                        ["dayUsage"] = g.Sum(s => s[0]),
                        ["nightUsage"] = g.Sum(s => s[1]),
                        ["totaleUsage"] = g.Sum(s => s[0] + s[1])
                    });
                return Ok("OK", ("startDate", startDate), ("endDate", endDate), ("UsageData", new JsonArray(rows.ToArray())));
            });
        }

        /// <summary>
        /// What the profile played or paused on, newest first, each content once.
        /// </summary>
        public JsonObject History(string aid, int profileId, int? take, int? skip, string abr, string baseUrl)
        {
            return ForProfile(aid, profileId, null, (a, p) =>
            {
                var ids = a.Seen.Where(s => s.Profile == profileId).OrderByDescending(s => s.At).Select(s => s.Content).Distinct();
                return Ok("OK", ("history", Page(ids, take, skip, id => Item(id, profileId, abr, baseUrl))));
            });
        }

        // ---- Catalogue ----

        public JsonObject Category(int id, int? profileId, string abr, string aid, string baseUrl)
        {
            return Caller(aid, () =>
            {
                var item = Seed.Find(id);
                if (item == null || !item.IsNode)
                {
                    return Ko("Categoria non trovata");
                }
                var category = Seed.ToJson(item, baseUrl, abr);
                category["content"] = Page(item.Children, null, null, c => Item(c, profileId, abr, baseUrl));
                return Ok("OK", ("category", category));
            });
        }

        /// <summary>
        /// A series (or category) with its contents, the one to start from (the last one the
        /// profile watched, else the first) and, unless turned off, what else to watch.
        /// </summary>
        public JsonObject Catalogue(int id, int? profileId, string abr, bool? includeRecommended, int? take, int? skip, string aid, string baseUrl)
        {
            return Caller(aid, () =>
            {
                var item = Seed.Find(id);
                if (item == null || !item.IsNode)
                {
                    return Ko("Serie non trovata");
                }
                var seen = Owner(profileId)?.Seen.Where(s => s.Profile == profileId && item.Children.Contains(s.Content)).OrderBy(s => s.At).Select(s => s.Content).ToList();
                var answer = Ok("OK",
                    ("content", Page(item.Children, take, skip, c => Item(c, profileId, abr, baseUrl))),
                    ("totalcontent", item.Children.Length),
                    ("defaultcontent", new JsonObject { ["id"] = seen?.Count > 0 ? seen[seen.Count - 1] : item.Children.FirstOrDefault() }),
                    ("parentId", Seed.Parent.TryGetValue(id, out var parent) ? parent : (int?)null));
                if (includeRecommended != false)
                {
                    answer["reccomended"] = Page(item.Recommended, null, null, r => Seed.ToJson(Seed.Find(r), baseUrl, abr));
                }
                return answer;
            });
        }

        /// <summary>
        /// What to play after a content: the next ones of its series or category, then the
        /// series' recommendations.
        /// </summary>
        public JsonObject Suggested(int id, int? profileId, string abr, string aid, string baseUrl)
        {
            return Caller(aid, () =>
            {
                if (Seed.Find(id) == null)
                {
                    return Ko("Contenuto non trovato");
                }
                var next = Enumerable.Empty<int>();
                if (Seed.Parent.TryGetValue(id, out var parent))
                {
                    var siblings = Seed.Find(parent).Children;
                    next = siblings.Skip(Array.IndexOf(siblings, id) + 1).Concat(Seed.Find(parent).Recommended);
                }
                return Ok("OK", ("content", Page(next.Where(n => n != id && !Seed.Find(n).IsNode).Distinct(), null, null, n => Item(n, profileId, abr, baseUrl))));
            });
        }

        public JsonObject HomePage(int? profileId, int? take, int? skip, string abr, string aid, string baseUrl)
        {
            return Caller(aid, () => Ok("OK",
                ("catalogue", Page(Seed.Home, take, skip, h => Item(h, profileId, abr, baseUrl))),
                ("cataloguesize", Seed.Home.Length)));
        }

        /// <summary>
        /// The search filters: the seed's age groups and sort orders, and the top categories.
        /// </summary>
        public JsonObject Filter()
        {
            var answer = (JsonObject)Seed.Filter.DeepClone();
            answer["categories"] = new JsonArray(Seed.Items.Values.Where(i => i.Kind == "category" && !Seed.Parent.ContainsKey(i.Id))
                .Select(i => (JsonNode)new JsonObject { ["id"] = i.Id, ["name"] = i.Title }).ToArray());
            answer["resultcode"] = "OK";
            answer["message"] = "OK";
            return answer;
        }

        /// <summary>
        /// Contents that play (videos, audio, games) whose title or description hold every word of
        /// q, of the age group a (an id or a name of the filter's target audiences), inside one of
        /// the categories c ("1|4"). Sort s: 1 or none by title, 2 newest first, 3 most watched
        /// first; "DESC" reverses it.
        /// </summary>
        public JsonObject Search(string aid, string q, int profileId, string a, string c, int? s, string o, int? take, int? skip, string abr, string baseUrl)
        {
            return Caller(aid, () =>
            {
                var words = q.ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var age = string.IsNullOrEmpty(a) ? null
                    : Seed.Filter["targetAudience"].AsArray().Where(t => t["id"].ToString() == a).Select(t => (string)t["name"]).FirstOrDefault() ?? a;
                var categories = (c ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Select(x => int.TryParse(x, out var n) ? n : -1).ToList();
                var hits = Seed.Items.Values.Where(i => !i.IsNode
                    && words.All(w => (i.Title + " " + i.Description).ToLowerInvariant().Contains(w))
                    && (age == null || i.Age == age)
                    && (categories.Count == 0 || Seed.Ancestors(i.Id).Any(categories.Contains)));
                hits = s == 2 ? hits.OrderByDescending(i => i.Date, StringComparer.Ordinal)
                    : s == 3 ? hits.OrderByDescending(i => watched.GetValueOrDefault(i.Id))
                    : hits.OrderBy(i => i.Title, StringComparer.CurrentCultureIgnoreCase);
                if (o == "DESC")
                {
                    hits = hits.Reverse();
                }
                return Ok("OK", ("searchresult", Page(hits.Select(i => i.Id), take, skip, i => Item(i, profileId, abr, baseUrl))));
            });
        }

        /// <summary>
        /// The words of the titles that start with what the user typed, at most sizeResult.
        /// </summary>
        public JsonObject Autocomplete(string aid, string searchedWord, int? sizeResult)
        {
            return Caller(aid, () =>
            {
                var start = (searchedWord ?? "").Trim();
                var words = Seed.Items.Values
                    .SelectMany(i => i.Title.Split(new[] { ' ', '\'', ',', '!', '?', '.' }, StringSplitOptions.RemoveEmptyEntries))
                    .Where(w => start.Length > 0 && w.StartsWith(start, StringComparison.CurrentCultureIgnoreCase))
                    .Distinct(StringComparer.CurrentCultureIgnoreCase)
                    .OrderBy(w => w, StringComparer.CurrentCultureIgnoreCase)
                    .Take(Math.Max(0, sizeResult ?? 10));
                return Ok("OK", ("suggestedWords", new JsonArray(words.Select(w => (JsonNode)w).ToArray())));
            });
        }

        // ---- Helpers ----

        /// <summary>
        /// The answer for a known account; KO for an unknown one.
        /// </summary>
        JsonObject For(string aid, Func<Account, JsonObject> answer)
        {
            lock (gate)
            {
                return accounts.TryGetValue(aid, out var a) ? answer(a) : Ko("Account non trovato");
            }
        }

        /// <summary>
        /// The answer for a profile of the account (and a content of the catalogue, when given).
        /// </summary>
        JsonObject ForProfile(string aid, int profileId, int? contentId, Func<Account, JsonObject, JsonObject> answer)
        {
            return For(aid, a =>
            {
                var profile = a.Profiles.FirstOrDefault(p => (int)p["id"] == profileId);
                return profile == null ? Ko("Profilo non trovato")
                    : contentId != null && Seed.Find(contentId.Value) == null ? Ko("Contenuto non trovato")
                    : answer(a, profile);
            });
        }

        /// <summary>
        /// The answer for a call whose account id is optional: KO only for an unknown one.
        /// </summary>
        JsonObject Caller(string aid, Func<JsonObject> answer)
        {
            lock (gate)
            {
                return aid == null || accounts.ContainsKey(aid) ? answer() : Ko("Account non trovato");
            }
        }

        Account Owner(int? profileId)
            => accounts.Values.FirstOrDefault(a => a.Profiles.Any(p => (int)p["id"] == profileId));

        /// <summary>
        /// An item with the profile's bookmark on it (profile ids are unique over all accounts).
        /// </summary>
        JsonObject Item(int id, int? profileId, string abr, string baseUrl)
        {
            var owner = profileId == null ? null : Owner(profileId);
            return Seed.ToJson(Seed.Find(id), baseUrl, abr, owner?.Bookmarks.GetValueOrDefault((profileId.Value, id)));
        }

        static JsonArray Page(IEnumerable<int> ids, int? take, int? skip, Func<int, JsonObject> toJson)
        {
            var page = ids.Skip(Math.Max(0, skip ?? 0));
            if (take != null)
            {
                page = page.Take(Math.Max(0, take.Value));
            }
            return new JsonArray(page.Select(id => (JsonNode)toJson(id)).ToArray());
        }

        void Sms(string msisdn, string text)
        {
            outbox.Add((msisdn, text));
            Console.WriteLine("SMS a " + msisdn + ": " + text);
        }

        /// <summary>
        /// A profile in the keys the client's Profile model reads; the main one cannot be removed.
        /// </summary>
        static JsonObject NewProfile(int id, bool isDefault)
        {
            return new JsonObject
            {
                ["id"] = id, ["name"] = "Bimbo", ["agegroup"] = "", ["dailyplaytime"] = 24,
                ["filterByAgeGroup"] = false, ["filterByGender"] = false, ["IsDefault"] = isDefault
            };
        }

        /// <summary>
        /// Copies the values the client sent (it leaves out the null ones) onto the profile.
        /// </summary>
        string Apply(JsonObject profile, ProfileQuery q)
        {
            if (!string.IsNullOrEmpty(q.Agegroup) && !Seed.Filter["targetAudience"].AsArray().Any(t => (string)t["name"] == q.Agegroup))
            {
                return "Fascia d'età non valida";
            }
            if (q.Name != null && string.IsNullOrWhiteSpace(q.Name))
            {
                return "Il nome del profilo è obbligatorio";
            }
            var values = new (string Key, JsonNode Value)[]
            {
                ("name", q.Name), ("agegroup", q.Agegroup), ("dailyplaytime", q.Dailyplaytime), ("games", q.Games),
                ("fairytales", q.Fairytales), ("lullabies", q.Lullabies), ("audiobooks", q.Audiobooks), ("dob", q.Dob),
                ("filterByAgeGroup", q.FilterByAgeGroup), ("Gender", q.Gender), ("filterByGender", q.FilterByGender)
            };
            foreach (var value in values.Where(v => v.Value != null))
            {
                profile[value.Key] = value.Value;
            }
            return null;
        }

        public static JsonObject Ok(string message, params (string Key, JsonNode Value)[] fields)
            => Ko(message, "OK", fields);

        /// <summary>
        /// An answer with its result code and message; null fields are left out.
        /// </summary>
        public static JsonObject Ko(string message, string code = "KO", params (string Key, JsonNode Value)[] fields)
        {
            var answer = new JsonObject { ["resultcode"] = code, ["message"] = message };
            foreach (var field in fields.Where(f => f.Value != null))
            {
                answer[field.Key] = field.Value;
            }
            return answer;
        }

        sealed class Account
        {
            public string Id, Msisdn, Pin, ServiceCode, RequestedCode, Campaign;
            public int Attempts = PinAttempts;
            public DateTime LockedUntil;
            public bool ForceTerms = true;
            public DateTime? PaidFrom, PaidUntil;
            public readonly List<JsonObject> Profiles = new List<JsonObject>();
            public readonly Dictionary<(int Profile, int Content), int> Bookmarks = new Dictionary<(int, int), int>();
            public readonly Dictionary<(int Profile, int Content), int> Ratings = new Dictionary<(int, int), int>();
            public readonly List<(int Profile, int Content, DateTime At)> Seen = new List<(int, int, DateTime)>();
            public readonly Dictionary<(int Profile, DateTime Day, string Name), long[]> Usage = new Dictionary<(int, DateTime, string), long[]>();

            /// <summary>
            /// Paid until the end of the period; an expired period counts as unpaid.
            /// </summary>
            public bool Paid => PaidUntil != null && DateTime.Now < PaidUntil;
        }
    }

    /// <summary>
    /// The profile values the client sends in the query of Profile POST and PUT (query names match
    /// these without regard to case; on POST the name comes from the path).
    /// </summary>
    public sealed record ProfileQuery(string Name, string Agegroup, int? Dailyplaytime, bool? Games, bool? Fairytales, bool? Lullabies,
        bool? Audiobooks, string Dob, bool? FilterByAgeGroup, string Gender, bool? FilterByGender);
}
