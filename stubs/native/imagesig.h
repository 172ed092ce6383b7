/* Stand-in helpers shared by the product's native DLLs VCMPhotoLib.dll and TemplateDll.dll: open a
   file named by a UTF-16 path (the DllImports use CharSet.Unicode) and tell an image file's type
   from its signature. */
#ifndef IMAGESIG_H
#define IMAGESIG_H

#include <stdint.h>
#include <stdio.h>

/* Image type codes, as PictureFileData.MT_FileTypes and MouseEventsUtils.AddRemoveElements.cs use them. */
enum { IMG_NONE = 0, IMG_BMP = 1, IMG_JPG = 3, IMG_PNG = 4, IMG_TIF = 6 };

/* Opens the file named by the NUL-terminated UTF-16 path for reading; NULL when it can't. */
FILE *open_utf16(const uint16_t *path);

/* The image type of a file starting with head (n bytes). */
int image_type(const unsigned char *head, size_t n);

#endif
