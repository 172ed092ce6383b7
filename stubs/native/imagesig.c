/* Stand-in helpers shared by the product's native DLLs VCMPhotoLib.dll and TemplateDll.dll: open a
   file named by a UTF-16 path and tell an image file's type from its signature. */
#include <stdlib.h>
#include <string.h>
#include "imagesig.h"

FILE *open_utf16(const uint16_t *path)
{
	size_t length = 0, i, o = 0;
	char *utf8;
	FILE *file;

	if (path == NULL)
		return NULL;
	while (path[length] != 0)
		length++;
	if ((utf8 = malloc(length * 3 + 1)) == NULL)
		return NULL;
	for (i = 0; i < length; i++)
	{
		uint32_t c = path[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < length && path[i + 1] >= 0xDC00 && path[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (path[++i] - 0xDC00);
		if (c < 0x80)
			utf8[o++] = (char)c;
		else if (c < 0x800)
		{
			utf8[o++] = (char)(0xC0 | (c >> 6));
			utf8[o++] = (char)(0x80 | (c & 0x3F));
		}
		else if (c < 0x10000)
		{
			utf8[o++] = (char)(0xE0 | (c >> 12));
			utf8[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
			utf8[o++] = (char)(0x80 | (c & 0x3F));
		}
		else
		{
			utf8[o++] = (char)(0xF0 | (c >> 18));
			utf8[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
			utf8[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
			utf8[o++] = (char)(0x80 | (c & 0x3F));
		}
	}
	utf8[o] = 0;
	file = fopen(utf8, "rb");
	free(utf8);
	return file;
}

int image_type(const unsigned char *head, size_t n)
{
	static const unsigned char png[8] = { 0x89, 'P', 'N', 'G', 0x0D, 0x0A, 0x1A, 0x0A };

	if (n >= 3 && head[0] == 0xFF && head[1] == 0xD8 && head[2] == 0xFF)
		return IMG_JPG;
	if (n >= 8 && memcmp(head, png, 8) == 0)
		return IMG_PNG;
	if (n >= 2 && head[0] == 'B' && head[1] == 'M')
		return IMG_BMP;
	if (n >= 4 && (memcmp(head, "II*\0", 4) == 0 || memcmp(head, "MM\0*", 4) == 0))
		return IMG_TIF;
	return IMG_NONE;
}
