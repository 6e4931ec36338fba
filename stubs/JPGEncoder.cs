// Stand-in for the JPEG encoder script that the screenshot code uses: it hands the encoding of the
// texture's pixels to the NuGet package BitMiracle.LibJpeg.NET and is done at once.
using System.IO;
using BitMiracle.LibJpeg;
using UnityEngine;

public class JPGEncoder
{
    readonly byte[] bytes;

    public bool isDone { get; private set; }

    public JPGEncoder(Texture2D texture, float quality)
    {
        Color[] pixels = texture.GetPixels();
        var rows = new SampleRow[texture.height];
        for (int y = 0; y < texture.height; y++)
        {
            // Texture rows run bottom-up, JPEG rows top-down.
            int from = (texture.height - 1 - y) * texture.width;
            var row = new byte[texture.width * 3];
            for (int x = 0; x < texture.width; x++)
                for (int c = 0; c < 3; c++)
                    row[x * 3 + c] = (byte)(Mathf01(pixels[from + x][c]) * 255 + 0.5f);
            rows[y] = new SampleRow(row, texture.width, 8, 3);
        }
        using (var image = new JpegImage(rows, Colorspace.RGB))
        using (var output = new MemoryStream())
        {
            image.WriteJpeg(output, new CompressionParameters { Quality = (int)quality });
            bytes = output.ToArray();
        }
        isDone = true;
    }

    static float Mathf01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }

    public byte[] GetBytes() { return bytes; }
}
