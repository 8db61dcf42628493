/*
 * Declares P/Invoke signatures and matching sequential structs for two jobs: drawing a layered
 * window from a memory bitmap, and reading memory load and processor data. UpdateLayeredWindow
 * accepts only a window whose extended style includes WS_EX_LAYERED. It draws from a source DC
 * made by CreateCompatibleDC with a bitmap selected into it. Every DC and GDI object obtained here
 * must be given back through ReleaseDC, DeleteDC or DeleteObject. The class holds no state: it
 * contains only a constant, structs and static externs.
 */
using System;
using System.Runtime.InteropServices;

namespace XCalender.Common.ToolKit
{
    /// <summary>
    /// Windows API：分层窗口、设备上下文、内存与处理器信息
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// 分层窗口的扩展样式
        /// </summary>
        public const int WS_EX_LAYERED = 0x80000;

        /// <summary>
        /// 坐标
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            /// <summary>
            /// Sequential layout matches Win32 POINT, two 32-bit ints with x first, so it can be
            /// passed by ref.
            /// </summary>
            public Int32 x;
            public Int32 y;

            public Point(Int32 x, Int32 y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// 尺寸
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            /// <summary>
            /// Same layout as Win32 SIZE, with width cx before height cy.
            /// </summary>
            public Int32 cx;
            public Int32 cy;

            public Size(Int32 cx, Int32 cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>
        /// 混合方式
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            /// <summary>
            /// Pack = 1 keeps this at exactly four bytes in Win32 order. With AlphaFormat 1
            /// (AC_SRC_ALPHA) the bitmap's own per-pixel alpha is used, and those pixels must be
            /// premultiplied.
            /// </summary>
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// 内存信息（64位，dwLength须为结构大小）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORY_INFO
        {
            /// <summary>
            /// Maps MEMORYSTATUSEX: 4 + 4 + 7×8 = 64 bytes, the value dwLength must hold, or
            /// GlobalMemoryStatusEx returns false.
            /// </summary>
            public uint dwLength;
            /// <summary>
            /// Percentage of physical memory in use, from 0 to 100.
            /// </summary>
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        /// <summary>
        /// 处理器信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CPU_INFO
        {
            /// <summary>
            /// Maps SYSTEM_INFO. dwOemId spans the processor architecture word and a reserved word
            /// that share a union. The IntPtr and UIntPtr fields make the struct's size differ
            /// between 32-bit and 64-bit processes.
            /// </summary>
            public uint dwOemId;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort dwProcessorLevel;
            public ushort dwProcessorRevision;
        }

        /// <summary>
        /// GetDC(IntPtr.Zero) returns the screen DC. Every DC from GetDC must be returned with
        /// ReleaseDC, passing the same window handle.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Returns nonzero on success. SetLastError lets the cause of a zero result be read with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, Int32 crKey, ref BLENDFUNCTION pblend, Int32 dwFlags);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int DeleteDC(IntPtr hdc);

        /// <summary>
        /// Returns the object previously selected into the DC. Select it back before DeleteDC and
        /// before deleting the bitmap, because DeleteObject fails on a bitmap that is still
        /// selected into a DC.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern int DeleteObject(IntPtr hObject);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GlobalMemoryStatusEx(ref MEMORY_INFO meminfo);

        [DllImport("kernel32.dll")]
        public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);
    }
}
