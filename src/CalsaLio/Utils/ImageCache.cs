/*
 * Serves sprites by url from three places in turn: an in-memory dictionary, a file in the
 * persistent data cache folder named by the SHA-1 of the url, and the source itself, read from
 * disk for file urls or fetched with one shared HttpClient. Source reads run as tasks that a
 * coroutine polls each frame, so the texture, sprite and callback are made on the main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Loads images by url, from a file or the web, once: each is kept in memory and in a cache
    /// folder for the next run. The callback runs on the main thread; a failed load is logged.
    /// </summary>
    public static class ImageCache
    {
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        private static readonly HttpClient http = new HttpClient();

        public static void Load(string url, Action<Sprite> onLoaded)
        {
            // A memory hit calls back at once, before Load returns.
            if (sprites.TryGetValue(url, out var sprite))
            {
                onLoaded(sprite);
                return;
            }

            // Two loads of the same url before the first finishes each start a download, and the
            // later one replaces the dictionary entry.
            CoroutineManager.StartCoroutine(Download(url, onLoaded));
        }

        private static IEnumerator Download(string url, Action<Sprite> onLoaded)
        {
            // The name is the url's SHA-1 as 40 upper-case hex digits plus ".png", whatever the
            // image format.
            var cacheFile = Path.Combine(Application.persistentDataPath, "ImageCache", Hash(url) + ".png");
            var isCached = File.Exists(cacheFile);
            var uri = new Uri(url);
            // A cached file is read at once on the main thread; only source reads wait across
            // frames.
            var bytes = isCached ? Task.FromResult(File.ReadAllBytes(cacheFile))
                : uri.IsFile ? Task.Run(() => File.ReadAllBytes(uri.LocalPath)) : http.GetByteArrayAsync(uri);
            while (!bytes.IsCompleted) yield return null;

            // The 2x2 size is only a start; LoadImage resizes the texture to the decoded image.
            var texture = new Texture2D(2, 2);
            if (bytes.IsFaulted || !texture.LoadImage(bytes.Result))
            {
                Debug.LogErrorFormat("[ImageCache] Can't load {0}: {1}", url, bytes.Exception?.InnerException?.Message ?? "not an image");
                yield break;
            }

            // Only source bytes that decoded as an image are written, so a failed or non-image
            // download is never cached.
            if (!isCached)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                File.WriteAllBytes(cacheFile, bytes.Result);
            }

            // The sprite covers the whole texture with its pivot at the centre.
            var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            sprites[url] = sprite;
            onLoaded(sprite);
        }

        private static string Hash(string url)
        {
            using (var sha = SHA1.Create())
            {
                // BitConverter gives pairs such as "A1-B2"; removing the dashes leaves the bare
                // hex string.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(url))).Replace("-", "");
            }
        }
    }
}
