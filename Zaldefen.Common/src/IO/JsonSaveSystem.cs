/*
 * Loads and saves one object or a sequence of objects as JSON files with System.Text.Json. Load
 * creates a missing folder or file rather than failing, and returns false when the folder had to
 * be made or the text does not deserialize. Save writes the whole file and returns false on any
 * exception.
 */
namespace Zaldefen.Common.IO
{
    using System.Collections.Generic;
    using System;
    using System.IO;
    using System.Text.Json;

    public class JsonSaveSystem<T> : ISaveSystem<T>
         where T : class
    {
        /// <summary>
        /// A new options object is built on every access; output is indented, and property names
        /// match regardless of case when reading.
        /// </summary>
        public JsonSerializerOptions DeafultOptions => new JsonSerializerOptions { WriteIndented = true ,PropertyNameCaseInsensitive = true};

        public bool Load(out IEnumerable<T> buffer, string path)
        {

            buffer = null;
            var exists = Path.GetDirectoryName(Path.GetFullPath(path));
            // When the folder is missing, the folder and an empty file are created, and false is
            // returned with buffer left null.
            if (!Directory.Exists(exists))
            {
                Directory.CreateDirectory(exists);
                File.WriteAllText(path, "");
                return false;
            }

            if (Directory.Exists(exists) && !File.Exists(path))
            {
                // A freshly created empty file leads to false below, since deserializing an empty
                // string throws JsonException.
                File.WriteAllText(path,"");
            }

            var json = File.ReadAllText(path);

            try
            {
                // A file holding the JSON literal null gives true with a null buffer.
                var obj = JsonSerializer.Deserialize<IEnumerable<T>>(json, this.DeafultOptions);
                buffer = obj;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Same steps as the sequence overload, but deserializes a single T.
        /// </summary>
        public bool Load(out T buffer, string path)
        {
            buffer = default(T);

            var exists = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(exists))
            {
                Directory.CreateDirectory(exists);
                File.WriteAllText(path, "");
                return false;
            }

            if (Directory.Exists(exists) && !File.Exists(path))
            {
                File.WriteAllText(path, "");
            }

            var json = File.ReadAllText(path);

            try
            {
                var obj = JsonSerializer.Deserialize<T>(json, this.DeafultOptions);
                buffer = obj;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        public bool Save(IEnumerable<T> buffer, string path)
        {
            try
            {
                var exists = Path.GetDirectoryName(Path.GetFullPath(path));
                if(!File.Exists(exists))
                {
                    // CreateDirectory also makes missing parent folders and does nothing when the
                    // folder already exists.
                    Directory.CreateDirectory(exists);
                }
                // WriteAllText replaces any existing contents of the file.
                File.WriteAllText(path, JsonSerializer.Serialize(buffer, this.DeafultOptions));
                return true;
            }
            catch(Exception e)
            {
                return false;
            }
        }

        public bool Save(T buffer, string path)
        {
            try
            {
                var exists = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!File.Exists(exists))
                {
                    Directory.CreateDirectory(exists);
                }
                File.WriteAllText(path, JsonSerializer.Serialize(buffer, this.DeafultOptions));
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
