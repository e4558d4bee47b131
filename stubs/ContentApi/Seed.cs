// Stand-in for the content API server: the catalogue and settings read from seed.json (categories,
// series, episodes, audio, games, recommendations, app config, page labels, pages), and the JSON
// shape in which the client's models (Content, Category, Reccomended) read an item.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ContentApi
{
    /// <summary>
    /// One entry of the catalogue. Categories and series are nodes with children; videos, audio
    /// and games are leaves that can be played.
    /// </summary>
    public sealed class SeedItem
    {
        public int Id { get; set; }
        public string Kind { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Poster { get; set; }
        public string Age { get; set; }
        public bool Free { get; set; }
        public int? Episode { get; set; }
        public int? Season { get; set; }
        public string Media { get; set; }
        public string Date { get; set; }
        public int[] Children { get; set; } = new int[0];
        public int[] Recommended { get; set; } = new int[0];

        public bool IsNode => Kind == "category" || Kind == "series";
    }

    public sealed class Seed
    {
        public Dictionary<int, SeedItem> Items { get; private set; }
        public Dictionary<int, int> Parent { get; private set; }
        public int[] Home { get; private set; }
        public JsonObject Filter { get; private set; }
        public JsonObject AppConfig { get; private set; }
        public JsonObject Labels { get; private set; }
        public JsonObject Pages { get; private set; }

        public static Seed Load(string path)
        {
            var root = JsonNode.Parse(File.ReadAllText(path)).AsObject();
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var items = root["items"].Deserialize<List<SeedItem>>(options);
            var seed = new Seed
            {
                Items = items.ToDictionary(i => i.Id),
                Parent = new Dictionary<int, int>(),
                Home = root["home"].Deserialize<int[]>(),
                Filter = root["filter"].AsObject(),
                AppConfig = root["appConfig"].AsObject(),
                Labels = root["labels"].AsObject(),
                Pages = root["pages"].AsObject()
            };
            foreach (var node in items)
            {
                foreach (var child in node.Children)
                {
                    seed.Parent[child] = node.Id;
                }
            }
            return seed;
        }

        public SeedItem Find(int id)
            => Items.TryGetValue(id, out var item) ? item : null;

        public IEnumerable<int> Ancestors(int id)
        {
            while (Parent.TryGetValue(id, out id))
            {
                yield return id;
            }
        }

        /// <summary>
        /// A node counts as free when something inside it can be watched without a subscription,
        /// so the app lets everyone open it.
        /// </summary>
        public bool IsFree(SeedItem item)
            => item.IsNode ? item.Children.Select(Find).Any(c => c != null && IsFree(c)) : item.Free;

        /// <summary>
        /// The usage report rows the app shows are "audio", "video" and "giochi".
        /// </summary>
        public static string UsageName(SeedItem item)
            => item.Kind == "audio" ? "audio" : item.Kind == "game" ? "giochi" : "video";

        /// <summary>
        /// Videos are given in the format the app asks for (abr): HLS playlists for "HLSV3", DASH
        /// manifests otherwise. Audio is mp3 and a game is a page.
        /// </summary>
        public static string MediaUrl(SeedItem item, string baseUrl, string abr)
        {
            switch (item.Kind)
            {
                case "video": return baseUrl + item.Media + (abr == "HLSV3" ? ".m3u8" : ".mpd");
                case "audio": return baseUrl + item.Media + ".mp3";
                default: return baseUrl + item.Media;
            }
        }

        /// <summary>
        /// The item with the keys Content, Category and Reccomended read; bookmark only when known.
        /// </summary>
        public JsonObject ToJson(SeedItem item, string baseUrl, string abr, int? bookmark = null)
        {
            var poster = baseUrl + "/media/" + item.Poster;
            var json = new JsonObject
            {
                ["id"] = item.Id,
                ["title"] = item.Title,
                ["description"] = item.Description,
                ["poster"] = poster + ".jpg",
                ["posterRectangle"] = poster + "-rettangolo.jpg",
                ["posterSquare"] = poster + "-quadrato.jpg",
                ["depth"] = item.IsNode ? "node" : "leaf",
                ["type"] = item.Kind,
                ["freecontent"] = IsFree(item),
                ["promo"] = false
            };
            if (!item.IsNode)
            {
                json["contenttype"] = item.Kind;
                json["url"] = MediaUrl(item, baseUrl, abr);
            }
            if (item.Episode != null)
            {
                json["episode"] = item.Episode;
                json["season"] = item.Season;
            }
            if (bookmark != null)
            {
                json["bookmark"] = bookmark;
            }
            return json;
        }

        /// <summary>
        /// A copy of a seed value in which every text starting with "/" (a page or media path)
        /// becomes an address on this server.
        /// </summary>
        public static JsonNode Absolute(JsonNode node, string baseUrl)
        {
            switch (node)
            {
                case JsonObject o:
                    var copy = new JsonObject();
                    foreach (var pair in o)
                    {
                        copy[pair.Key] = Absolute(pair.Value, baseUrl);
                    }
                    return copy;
                case JsonArray a:
                    return new JsonArray(a.Select(e => Absolute(e, baseUrl)).ToArray());
                case JsonValue v when v.TryGetValue(out string text) && text.StartsWith("/"):
                    return baseUrl + text;
                default:
                    return node?.DeepClone();
            }
        }
    }
}
