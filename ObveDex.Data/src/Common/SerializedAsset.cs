using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace ObveDex.Data.Common
{
    /// <summary>
    /// A class that is a union of an object and a string. This is so things like meters with serial numbers as well as a given testsetup can be the same entity.
    /// The string focuses on the serial number and the templated T focuses on the specific item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Owned]
    public class SerializedAsset<T> : IEquatable<SerializedAsset<T>>
    {
        [JsonProperty]
        public virtual string Serial { get; set; } = string.Empty;
        public SerializedAsset() { }
        public SerializedAsset(T val, string ser)
        {
            Asset = val;
            Serial = ser;
        }
        [JsonProperty]
        public virtual T Asset { get; set; }

        public void Copy(SerializedAsset<T> other)
        {
            Asset = other.Asset;
            Serial = other.Serial;
        }

        #region Equality

        public static bool operator ==(SerializedAsset<T>? lhs, SerializedAsset<T>? rhs) => lhs?.Equals(rhs) ?? rhs is null;

        public static bool operator !=(SerializedAsset<T>? lhs, SerializedAsset<T>? rhs) => !(lhs == rhs);

        /// <summary>
        /// A null argument or another type returns false.
        /// </summary>
        public override bool Equals(object? obj) => (obj as SerializedAsset<T>) is SerializedAsset<T> v && Equals(v);

        public bool Equals(SerializedAsset<T>? other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            if (Serial != other.Serial)
            {
                return false;
            }

            // Asset is compared by T's default equality.
            if (!EqualityComparer<T>.Default.Equals(this.Asset, other.Asset))
            {
                return false;
            }

            return true;
        }
        public override int GetHashCode() => HashCode.Combine(Serial, Asset);

        #endregion
    }
    public static class SerializedAssetExtensions
    {
        /// <summary>
        /// Copies into a new wrapper typed as base type U, keeping the same Asset reference and
        /// Serial.
        /// </summary>
        public static SerializedAsset<U> DownCast<U, V>(
           this SerializedAsset<V> asset
       ) where V : U
       => new()
       {
           Serial = asset.Serial,
           Asset = asset.Asset
       };
    }

}
