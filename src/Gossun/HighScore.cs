/*
 * Keeps the best score as a string. It is stored in isolated storage when that works, with an
 * in-memory copy as the fallback. ReadHighScore must run first, because it is the only place that
 * turns storage on; writes made before it go to the fallback copy. A failure while reading
 * switches storage off for later writes and returns the fallback value.
 */
using System.IO.IsolatedStorage;
using System.IO;

namespace Gossun
{
    /// <summary>
    /// ハイスコアの処理
    /// </summary>
    public class HighScore
    {
        /// <summary>
        /// Used when nothing has been stored yet.
        /// </summary>
        private const string DefaultValue = "10,000";
        /// <summary>
        /// In-memory fallback, used while isolated storage is off or has failed.
        /// </summary>
        private static string dummy = DefaultValue;
        private static bool IsIsolatedStorageEnabled = false;
        public static readonly string _fileName = "yukkuri02_highscore.txt";
        public static string _highestScore;

        /// <summary>
        /// ハイスコアをIsolatedStorageに保存
        /// </summary>
        public static void WriteOutHighScore()
        {
            if (IsIsolatedStorageEnabled)
            {
                using (IsolatedStorageFile isolatedStorage =
                        IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    using (var isolatedStream =
                            new IsolatedStorageFileStream(_fileName, FileMode.Create, isolatedStorage))
                    {
                        // FileMode.Create replaces any earlier content, so the file holds only the
                        // latest score line.
                        using (var writer = new StreamWriter(isolatedStream))
                        {
                            //ハイスコアを「スコア」として書き出し
                            writer.WriteLine(_highestScore);
                        }
                    }
                }
            }
            else
            {
                dummy = _highestScore;
            }
        }

        /// <summary>
        /// IsolatedStorageからハイスコアを読み込み
        /// </summary>
        /// <returns></returns>
        public static string ReadHighScore()
        {
            try
            {
                // Set before the storage calls, so it stays true only if the catch below is not
                // reached.
                IsIsolatedStorageEnabled = true;
                using (IsolatedStorageFile isolatedStorage =
                        IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    using (var isolatedStream =
                            new IsolatedStorageFileStream(_fileName, FileMode.OpenOrCreate, isolatedStorage))
                    {
                        using (var reader = new StreamReader(isolatedStream))
                        {
                            //ハイスコアをreaderに読み込み。よこんでいからnullの判定へ
                            string result = reader.ReadLine();
                            // An empty file has no line, so ReadLine returns null and the default
                            // 10,000 is used.
                            if (result != null)
                            {
                                _highestScore = result;
                            }
                            else
                            {
                                _highestScore = DefaultValue;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception here disables storage for later writes and falls back to the
                // in-memory value.
                IsIsolatedStorageEnabled = false;
                _highestScore = dummy;

            }

            return _highestScore;
        }
    }
}
