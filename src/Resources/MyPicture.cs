/*
 * Hands out program images by name from fixed name lists. Any other name, or null, gives null. PNG
 * names give a blank 32-bit ARGB bitmap of the listed size, and the three background names are
 * filled with a light colour. Each PNG is created once and kept in a static cache shared by all
 * instances under a lock. Icon and GIF requests build a new transparent 16×16 image on every call,
 * and the icon comes from bytes that BlankIcon16 assembles in memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MemberClient.Resources
{
    /// <summary>
    /// 程序图片资源:按名称取 PNG 图片、图标与 GIF 图片。
    /// 原图未随程序提供,已知名称给出空白占位图(背景类图片为浅色底),未知名称返回 null。
    /// </summary>
    public class MyPicture
    {
        /// <summary>
        /// PNG 图片名称及尺寸
        /// </summary>
        private static readonly Dictionary<string, Size> m_dirPNG = new Dictionary<string, Size>()
        {
            { "b_refresh", new Size(16, 16) },
            { "login_button_bg", new Size(80, 28) },
            { "login_lock_bg", new Size(320, 200) },
            { "menu_about", new Size(16, 16) },
            { "menu_bulletin", new Size(16, 16) },
            { "menu_calc", new Size(16, 16) },
            { "menu_help", new Size(16, 16) },
            { "menu_help_1", new Size(16, 16) },
            { "menu_hisquery", new Size(16, 16) },
            { "menu_layout", new Size(16, 16) },
            { "menu_lock", new Size(16, 16) },
            { "menu_loginout", new Size(16, 16) },
            { "menu_password", new Size(16, 16) },
            { "menu_report", new Size(16, 16) },
            { "menu_systemsetting", new Size(16, 16) },
            { "menu_warehousereceipt_manager", new Size(16, 16) },
            { "noticeinfo_bg", new Size(260, 150) },
            { "noticeinfo_close", new Size(12, 12) },
            { "quote_down", new Size(16, 16) },
            { "quote_equal", new Size(16, 16) },
            { "quote_up", new Size(16, 16) },
            { "quotecard_bg", new Size(200, 120) },
            { "status_check", new Size(16, 16) },
            { "status_message", new Size(16, 16) },
            { "status_serveconnect", new Size(16, 16) },
            { "status_serveconnect_no", new Size(16, 16) },
            { "status_uncheck", new Size(16, 16) },
            { "tool_about", new Size(16, 16) },
            { "tool_about1", new Size(16, 16) },
        };

        /// <summary>
        /// 有底色的背景图
        /// </summary>
        private static readonly List<string> m_listBackground = new List<string>()
        {
            "login_button_bg", "login_lock_bg", "noticeinfo_bg"
        };

        /// <summary>
        /// 图标名称
        /// </summary>
        private static readonly List<string> m_listIcon = new List<string>()
        {
            "fico_chartlinecolor", "fico_closeorder", "fico_closeorder_his", "fico_contract", "fico_funds",
            "fico_funds_his", "fico_fundsflow", "fico_fundsflow_his", "fico_gridlayout", "fico_holdorder",
            "fico_holdorder_his", "fico_holdtotalorder", "fico_limitorder_his", "fico_openorder",
            "fico_openorder_his", "fico_quote", "fico_quote_card", "fico_warn"
        };

        /// <summary>
        /// GIF 图片名称
        /// </summary>
        private static readonly List<string> m_listGif = new List<string>()
        {
            "menu_bulletin_new"
        };

        /// <summary>
        /// 取 PNG 图片
        /// </summary>
        /// <param name="key">名称</param>
        public Image GetPNG(string key)
        {
            Size size;
            // The null check comes first because Dictionary.TryGetValue throws on a null key.
            if (key == null || !m_dirPNG.TryGetValue(key, out size))
            {
                return null;
            }
            // The cache is static and shared by every MyPicture instance, so the lock keeps
            // concurrent calls from both creating and adding the same name. Disposing a returned
            // image would break every later caller for that name.
            lock (m_dirPNGCache)
            {
                // 同名图片只生成一次:表格单元格按引用比较,每次给新图片会不断重绘
                Image img;
                if (!m_dirPNGCache.TryGetValue(key, out img))
                {
                    // A new 32bppArgb bitmap starts fully transparent, so the non-background names
                    // stay blank.
                    Bitmap bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                    if (m_listBackground.Contains(key))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            // Only login_button_bg, login_lock_bg and noticeinfo_bg get the opaque
                            // fill RGB(235, 241, 250).
                            g.Clear(Color.FromArgb(235, 241, 250));
                        }
                    }
                    img = bmp;
                    // The add happens inside the lock after the lookup, so Add never meets a
                    // duplicate key.
                    m_dirPNGCache.Add(key, img);
                }
                return img;
            }
        }

        /// <summary>
        /// 已生成的 PNG 图片
        /// </summary>
        private static readonly Dictionary<string, Image> m_dirPNGCache = new Dictionary<string, Image>();

        /// <summary>
        /// 取图标(16×16)
        /// </summary>
        /// <param name="key">名称</param>
        public Icon GetIcon(string key)
        {
            if (key == null || !m_listIcon.Contains(key))
            {
                return null;
            }
            // Each call returns a new Icon over its own stream, and the caller owns it.
            return new Icon(new MemoryStream(BlankIcon16()));
        }

        /// <summary>
        /// 取 GIF 图片
        /// </summary>
        /// <param name="key">名称</param>
        public Image GetGif(string key)
        {
            if (key == null || !m_listGif.Contains(key))
            {
                return null;
            }
            // The GIF is made by saving a transparent bitmap as GIF and loading it back, so the
            // result is a real GIF-format image.
            Bitmap bmp = new Bitmap(16, 16, PixelFormat.Format32bppArgb);
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Gif);
            bmp.Dispose();
            // The stream is rewound to the start so that FromStream reads from the beginning. The
            // stream is left open because GDI+ needs the stream for the whole life of an image
            // loaded from it.
            ms.Position = 0;
            return Image.FromStream(ms);
        }

        /// <summary>
        /// 透明的 16×16 图标文件内容(32位 BMP 格式)
        /// </summary>
        private static byte[] BlankIcon16()
        {
            const int iSize = 16;
            // Pixel data is 16 × 16 × 4 = 1024 bytes of 32-bit pixels.
            int iXor = iSize * iSize * 4;
            // The AND mask uses one bit per pixel, with each row padded to 4 bytes: 16 rows × 4 =
            // 64 bytes.
            int iAnd = iSize * 4;
            // The image resource is the 40-byte header plus pixels plus mask: 40 + 1024 + 64 =
            // 1128 bytes.
            int iRes = 40 + iXor + iAnd;
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // ICONDIR
            bw.Write((short)0);
            // Resource type 1 marks an icon file, and the next value says it holds one image.
            bw.Write((short)1);
            bw.Write((short)1);
            // ICONDIRENTRY
            bw.Write((byte)iSize);
            bw.Write((byte)iSize);
            // A colour count of 0 means no palette, followed by a reserved zero byte.
            bw.Write((byte)0);
            bw.Write((byte)0);
            bw.Write((short)1);
            bw.Write((short)32);
            // The entry gives the size of the image data (1128) and its offset, 22, which is the
            // 6-byte directory plus this 16-byte entry.
            bw.Write(iRes);
            bw.Write(22);
            // BITMAPINFOHEADER(高度为图像与掩码之和)
            bw.Write(40);
            bw.Write(iSize);
            // The height is doubled to 32 because the icon format counts the pixel rows and the
            // mask rows together.
            bw.Write(iSize * 2);
            bw.Write((short)1);
            bw.Write((short)32);
            // Compression 0 is BI_RGB (uncompressed), followed by the pixel data size; the
            // resolution and colour-count fields stay 0.
            bw.Write(0);
            bw.Write(iXor);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            // 图像(全透明)
            bw.Write(new byte[iXor]);
            // 掩码(全透明)
            byte[] mask = new byte[iAnd];
            for (int i = 0; i < mask.Length; i++)
            {
                // Mask bits set to 1 let the background show through, so with all-zero pixels
                // every point is transparent.
                mask[i] = 0xFF;
            }
            bw.Write(mask);
            bw.Flush();
            // ToArray copies the whole buffer regardless of the stream position, so no rewind is
            // needed.
            return ms.ToArray();
        }
    }
}
