/*
 * Builds a minimal Windows shortcut (.lnk) file by writing the Shell Link binary layout byte by
 * byte. The layout is a fixed 76-byte header, then a LinkInfo block that holds a fixed-drive
 * volume ID and the target's local path, then an empty terminal block. The constructor only stores
 * the two paths and Create does all the work. Because the file is opened with FileMode.Create,
 * calling Create again overwrites the link each time. No icon location, arguments, working
 * directory or relative path are written.
 */
using System;
using System.IO;
using System.Text;

namespace XCalender.Common.ToolKit
{
    /// <summary>
    /// 快捷方式：按 Shell Link 二进制格式写出 .lnk 文件（文件头与含本地路径的 LinkInfo）
    /// </summary>
    public class ShortcutLink
    {
        /// <summary>
        /// 快捷方式文件路径
        /// </summary>
        private string linkPath;
        /// <summary>
        /// 目标文件路径
        /// </summary>
        private string targetPath;

        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="linkPath">快捷方式文件路径</param>
        /// <param name="targetPath">目标文件路径</param>
        public ShortcutLink(string linkPath, string targetPath)
        {
            this.linkPath = linkPath;
            this.targetPath = targetPath;
        }

        /// <summary>
        /// 写出快捷方式文件
        /// </summary>
        public void Create()
        {
            // Null-terminated ANSI bytes of the target path. All later offsets use this byte
            // count, so a multibyte character counts as several bytes, not one.
            byte[] path = Encoding.Default.GetBytes(targetPath + "\0");
            FileInfo target = new FileInfo(targetPath);
            // The link's creation, access and write times are all set to this value: the target's
            // last write time if the target exists, otherwise the current time.
            long time = target.Exists ? target.LastWriteTimeUtc.ToFileTimeUtc() : DateTime.UtcNow.ToFileTimeUtc();

            using (BinaryWriter writer = new BinaryWriter(new FileStream(linkPath, FileMode.Create)))
            {
                //ShellLinkHeader
                writer.Write(0x4C);
                // The header's first int, 0x4C, is its own size: 4 + this 16-byte class id + 4
                // flags + 4 attributes + 3×8 times + 4 size + 4 icon + 4 show + 2 hotkey + 10
                // reserved = 76 bytes.
                writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                writer.Write(0x02);                                   //HasLinkInfo
                writer.Write(0x20);                                   //FILE_ATTRIBUTE_ARCHIVE
                writer.Write(time);
                writer.Write(time);
                writer.Write(time);
                writer.Write(target.Exists ? (int)target.Length : 0);
                writer.Write(0);                                      //IconIndex
                writer.Write(1);                                      //SW_SHOWNORMAL
                writer.Write((short)0);                               //HotKey
                writer.Write(new byte[10]);                           //Reserved

                //LinkInfo
                const int headerSize = 0x1C, volumeIdSize = 0x11;
                // LinkInfo is 28 header bytes, 17 VolumeID bytes, the path bytes and one empty
                // suffix byte. For example, "C:\a.txt" gives 9 path bytes, so the size is 55, the
                // local path starts at 45 and the suffix at 54.
                writer.Write(headerSize + volumeIdSize + path.Length + 1);
                writer.Write(headerSize);
                writer.Write(0x01);                                   //VolumeIDAndLocalBasePath
                writer.Write(headerSize);                             //VolumeIDOffset
                writer.Write(headerSize + volumeIdSize);              //LocalBasePathOffset
                writer.Write(0);                                      //CommonNetworkRelativeLinkOffset
                writer.Write(headerSize + volumeIdSize + path.Length); //CommonPathSuffixOffset
                //VolumeID
                writer.Write(volumeIdSize);
                writer.Write(3);                                      //DRIVE_FIXED
                writer.Write(0);                                      //DriveSerialNumber
                // This offset is counted from the start of VolumeID. It points just past its four
                // int fields, at the single zero byte that follows, which makes the volume label
                // empty.
                writer.Write(0x10);                                   //VolumeLabelOffset
                writer.Write((byte)0);
                writer.Write(path);
                writer.Write((byte)0);                                //CommonPathSuffix

                //TerminalBlock
                writer.Write(0);
            }
        }
    }
}
