/*
 * Wraps a DriveInfo for list display: ToString yields the drive name, and the trimmed volume label
 * is kept beside it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace App
{
    class DriveEntry
    {

        public readonly string DisplayName, VolumeIdentifier;

        public DriveEntry(DriveInfo driveInfo)
        {
            DisplayName = driveInfo.Name;
            VolumeIdentifier = driveInfo.VolumeLabel.Trim();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
