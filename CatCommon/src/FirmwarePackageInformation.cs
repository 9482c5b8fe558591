namespace CatCommon
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Properties;
    using Rentadex.Bellelor.Assemblies;
    using CanBeNullAttribute = JetBrains.Annotations.CanBeNullAttribute;

    /// <summary>Stores the information on the firmware package.</summary>
    /// <remarks>This structure represents the most recent release date of the firmware package.</remarks>
    public readonly struct FirmwarePackageInformation : IEquatable<FirmwarePackageInformation>,
        IComparable<FirmwarePackageInformation>
    {
        /// <inheritdoc cref="Equals(FirmwarePackageInformation)" />
        public static bool operator ==(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            left.Equals(right);

        /// <inheritdoc cref="Equals(FirmwarePackageInformation)" />
        public static bool operator !=(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            !left.Equals(right);

        /// <summary>Checks to see if <paramref name="left"/> is greater than <paramref name="right"/>.</summary>
        public static bool operator >(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            left.CompareTo(right) > 0;

        /// <summary>Checks to see if <paramref name="left"/> is less than <paramref name="right"/>.</summary>
        public static bool operator <(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            left.CompareTo(right) < 0;

        /// <summary>Checks to see if <paramref name="left"/> is greater than or equal to <paramref name="right"/>.</summary>
        public static bool operator >=(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            left.CompareTo(right) >= 0;

        /// <summary>Checks to see if <paramref name="left"/> is less than or equal to <paramref name="right"/>.</summary>
        public static bool operator <=(FirmwarePackageInformation left, FirmwarePackageInformation right) =>
            left.CompareTo(right) <= 0;

        /// <summary>Stores the name of the product.</summary>
        [NotNull]
        internal string ProductName { get; }

        /// <summary>Stores the overall firmware version.</summary>
        [NotNull]
        internal Version OverallFirmwareVersion { get; }

        /// <summary>Stores the release date.</summary>
        internal DateTime ReleaseDate { get; }

        /// <summary>Creates an instance of the <see cref="FirmwarePackageInformation" /> class.</summary>
        public FirmwarePackageInformation([CanBeNull] string productName, [CanBeNull] Version overallFirmwareVersion, DateTime releaseDate)
        {
            // Nulls are accepted here even though the properties are marked not null, because a
            // package without a readable version file is built with a null version.
            ProductName = productName;
            OverallFirmwareVersion = overallFirmwareVersion;
            ReleaseDate = releaseDate;
        }

        /// <summary>Checks to see if <paramref name="other"/> equals the current instance.</summary>
        public bool Equals(FirmwarePackageInformation other) =>
            OverallFirmwareVersion == null
                ? OverallFirmwareVersion == other.OverallFirmwareVersion
                : OverallFirmwareVersion.Equals(other.OverallFirmwareVersion) && ReleaseDate.Equals(other.ReleaseDate);

        /// <summary>Checks to see if the specified <paramref name="obj" /> equals the current instance.</summary>
        /// <param name="obj">
        ///     The <see cref="object" /> that is being checked for equality to the current
        ///     <see cref="FirmwarePackageInformation" /> instance.
        /// </param>
        /// <returns>
        ///     True if the overall firmware version equals the currewnt instance's overall firmware version;
        ///     otherwise, false.
        /// </returns>
        public override bool Equals([CanBeNull] object obj)
        {
            // Any other object falls back to reference equality on the boxed value, which is false
            // for a different type.
            if (obj is FirmwarePackageInformation firmwarePackageInformation)
            {
                return Equals(firmwarePackageInformation);
            }

            return base.Equals(obj);
        }

        /// <summary>Returns the hash code of the instance's overall firmware version.</summary>
        /// <returns>The hash code of the instance's overall firmware version.</returns>
        public override int GetHashCode() => OverallFirmwareVersion?.GetHashCode() ?? 0 ^ ReleaseDate.GetHashCode();

        /// <inheritdoc cref="CompareTo(FirmwarePackageInformation)" />
        public int CompareTo(FirmwarePackageInformation other)
        {
            // The main point of this function is to compare product versions. If the two versions are the same, there can still be a newer firmware package that is released for a particular firmware.
            // This is why we subsequently check the releases dates of the packages. If the release dates are the same, return a comparison.
            if (OverallFirmwareVersion != other.OverallFirmwareVersion)
            {
                // A null version is treated as 0.0, so a package that has a version always
                // compares above one that does not.
                return (OverallFirmwareVersion ?? new Version()).CompareTo(other.OverallFirmwareVersion ?? new Version());
            }

            // The supplied firmware is assumed to be the latest version, so if this package has a more recent release date, the comparison should still be greater than 0.
            return ReleaseDate.CompareTo(other.ReleaseDate);
        }
    }
}
