/* Stand-in for the product's native photo library VCMPhotoLib.dll (built as libVCMPhotoLib.so, which
   Mono finds for the DllImport name "VCMPhotoLib.dll"): the file-name check and the image type and
   dimensions that src/PictureFileData.cs declares. Strings are UTF-16 (CharSet.Unicode); a C# bool
   is an int. */
#include <stdint.h>
#include <stdio.h>
#include "imagesig.h"

/* True when the path's file name is a valid Windows file name: not empty, at most 255 characters,
   no control character or any of <>:"/\|?*, not ending in a space or a dot, and not a device name
   (CON, PRN, AUX, NUL, COM1-9, LPT1-9, with or without an extension). */
int VCMPhoto_ValidateFileName(const uint16_t *path)
{
	static const char *devices[] = { "CON", "PRN", "AUX", "NUL" };
	const uint16_t *name, *p;
	size_t length, stem, i;

	if (path == NULL)
		return 0;
	for (name = p = path; *p != 0; p++)
		if (*p == '/' || *p == '\\')
			name = p + 1;
	for (length = 0, stem = (size_t)-1; name[length] != 0; length++)
	{
		uint16_t c = name[length];
		if (c < 32 || c == '<' || c == '>' || c == ':' || c == '"' || c == '|' || c == '?' || c == '*')
			return 0;
		if (c == '.' && stem == (size_t)-1)
			stem = length;
	}
	if (length == 0 || length > 255 || name[length - 1] == ' ' || name[length - 1] == '.')
		return 0;
	if (stem == (size_t)-1)
		stem = length;
	for (i = 0; i < 4; i++)
		if (stem == 3 && (name[0] & ~0x20) == devices[i][0] && (name[1] & ~0x20) == devices[i][1] && (name[2] & ~0x20) == devices[i][2])
			return 0;
	if (stem == 4 && name[3] >= '1' && name[3] <= '9' &&
		(((name[0] & ~0x20) == 'C' && (name[1] & ~0x20) == 'O' && (name[2] & ~0x20) == 'M') ||
		 ((name[0] & ~0x20) == 'L' && (name[1] & ~0x20) == 'P' && (name[2] & ~0x20) == 'T')))
		return 0;
	return 1;
}

/* The image type of the file from its signature (see imagesig.h); IMG_NONE when it can't be read. */
int VCMPhoto_GetImageFileType(const uint16_t *imagePath)
{
	unsigned char head[8];
	size_t n;
	FILE *file = open_utf16(imagePath);

	if (file == NULL)
		return IMG_NONE;
	n = fread(head, 1, sizeof(head), file);
	fclose(file);
	return image_type(head, n);
}

static uint32_t get16(const unsigned char *p, int big)
{
	return big ? (uint32_t)(p[0] << 8 | p[1]) : (uint32_t)(p[1] << 8 | p[0]);
}

static uint32_t get32(const unsigned char *p, int big)
{
	return big ? get16(p, 1) << 16 | get16(p + 2, 1) : get16(p + 2, 0) << 16 | get16(p, 0);
}

/* Reads the TIFF's first directory: width, height and bytes per pixel. */
static int tiff_dimensions(FILE *file, int big, int *byteDepth, int *w, int *h)
{
	unsigned char b[12];
	uint32_t count, i, bits = 1, samples = 1;

	*w = *h = 0;
	if (fseek(file, 4, SEEK_SET) != 0 || fread(b, 1, 4, file) != 4 || fseek(file, (long)get32(b, big), SEEK_SET) != 0 ||
		fread(b, 1, 2, file) != 2)
		return 0;
	for (count = get16(b, big), i = 0; i < count && fread(b, 1, 12, file) == 12; i++)
	{
		uint32_t tag = get16(b, big), value = get16(b + 2, big) == 3 ? get16(b + 8, big) : get32(b + 8, big);
		if (tag == 256)
			*w = (int)value;
		else if (tag == 257)
			*h = (int)value;
		else if (tag == 258 && get32(b + 4, big) == 1)
			bits = value;
		else if (tag == 258)
			bits = 8;
		else if (tag == 277)
			samples = value;
	}
	*byteDepth = (int)((bits * samples + 7) / 8);
	return *w > 0 && *h > 0;
}

/* Reads the JPEG's frame header (SOFn): width, height and bytes per pixel (components). */
static int jpeg_dimensions(FILE *file, int *byteDepth, int *w, int *h)
{
	unsigned char b[8];
	int marker;

	if (fseek(file, 2, SEEK_SET) != 0)
		return 0;
	for (;;)
	{
		if (fread(b, 1, 1, file) != 1 || b[0] != 0xFF)
			return 0;
		do
		{
			if ((marker = fgetc(file)) == EOF)
				return 0;
		}
		while (marker == 0xFF);
		if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
			continue;
		if (fread(b, 1, 2, file) != 2)
			return 0;
		if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
		{
			if (fread(b, 1, 6, file) != 6)
				return 0;
			*h = (int)get16(b + 1, 1);
			*w = (int)get16(b + 3, 1);
			*byteDepth = b[5];
			return *w > 0 && *h > 0;
		}
		if (marker == 0xD9 || marker == 0xDA || fseek(file, (long)get16(b, 1) - 2, SEEK_CUR) != 0)
			return 0;
	}
}

/* The image's width and height in pixels and its bytes per pixel; false when the file is not a
   readable BMP, JPEG, PNG or TIFF. */
int VCMPhoto_GetImageFileDimensions(const uint16_t *imagePath, int *byteDepth, int *w, int *h)
{
	static const int channels[7] = { 1, 0, 3, 1, 2, 0, 4 };
	unsigned char head[30];
	size_t n;
	int ok = 0;
	FILE *file = open_utf16(imagePath);

	if (file == NULL)
		return 0;
	n = fread(head, 1, sizeof(head), file);
	switch (image_type(head, n))
	{
	case IMG_BMP:
		if ((ok = n >= 30))
		{
			*w = (int)get32(head + 18, 0);
			*h = (int)get32(head + 22, 0);
			*h = *h < 0 ? -*h : *h;
			*byteDepth = (int)(get16(head + 28, 0) + 7) / 8;
		}
		break;
	case IMG_PNG:
		if ((ok = n >= 26 && head[25] <= 6))
		{
			*w = (int)get32(head + 16, 1);
			*h = (int)get32(head + 20, 1);
			*byteDepth = (channels[head[25]] * head[24] + 7) / 8;
		}
		break;
	case IMG_JPG:
		ok = jpeg_dimensions(file, byteDepth, w, h);
		break;
	case IMG_TIF:
		ok = tiff_dimensions(file, head[0] == 'M', byteDepth, w, h);
		break;
	}
	fclose(file);
	return ok;
}
