// Stand-in for the app's image servers: every image GET (.png/.jpg/.jpeg or under /i/) gets a blank
// (transparent) PNG, sized by a "WxH" path segment such as /i/stats/fw/640x320/..., else 1x1.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace ServerStandIn
{
	public static class ImageService
	{
		public static void Register (StandInServer server)
		{
			server.Get (IsImagePath, path => new RawReply (BlankPng (path), "image/png"));
		}

		static bool IsImagePath (string path)
		{
			return path.StartsWith ("/i/") || Regex.IsMatch (path, @"\.(png|jpe?g)$", RegexOptions.IgnoreCase);
		}

		static byte[] BlankPng (string path)
		{
			Match size = Regex.Match (path, @"/(\d+)x(\d+)/");
			int width = size.Success ? int.Parse (size.Groups[1].Value) : 1;
			int height = size.Success ? int.Parse (size.Groups[2].Value) : 1;
			MemoryStream header = new MemoryStream ();
			WriteInt (header, width);
			WriteInt (header, height);
			header.Write (new byte[] { 8, 6, 0, 0, 0 }); // 8-bit RGBA, no interlace
			MemoryStream pixels = new MemoryStream ();
			using (ZLibStream zlib = new ZLibStream (pixels, CompressionLevel.Optimal))
			{
				zlib.Write (new byte[(1 + width * 4) * height]); // filter byte 0 and zero pixels on each row
			}
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			WriteChunk (png, "IHDR", header.ToArray ());
			WriteChunk (png, "IDAT", pixels.ToArray ());
			WriteChunk (png, "IEND", Array.Empty<byte> ());
			return png.ToArray ();
		}

		static void WriteChunk (Stream png, string type, byte[] data)
		{
			byte[] typed = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes (type).CopyTo (typed, 0);
			data.CopyTo (typed, 4);
			WriteInt (png, data.Length);
			png.Write (typed);
			WriteInt (png, (int) Crc32 (typed));
		}

		static void WriteInt (Stream stream, int value)
		{
			stream.Write (new[] { (byte) (value >> 24), (byte) (value >> 16), (byte) (value >> 8), (byte) value });
		}

		static uint Crc32 (byte[] bytes)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			return ~crc;
		}
	}
}
