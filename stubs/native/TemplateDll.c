/* Stand-in for the product's native template library TemplateDll.dll (built as libTemplateDll.so,
   which Mono finds for the DllImport name "TemplateDll.dll"): the image check of
   src/Utils/MouseEventsUtils.cs and the HTML text editor of src/Utils/EditToolsUtil.cs. Strings are
   UTF-16 (CharSet.Unicode); a C# bool is an int. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include "imagesig.h"

/* True when the file is a BMP, JPEG, PNG or TIFF by its signature; fileFormat gets its type code
   (see imagesig.h) and hasAlphaChannel whether it is a PNG with an alpha channel. */
int IsImageFile(const uint16_t *fullPathName, int *fileFormat, int *hasAlphaChannel)
{
	unsigned char head[26];
	size_t n;
	FILE *file = open_utf16(fullPathName);

	*fileFormat = IMG_NONE;
	*hasAlphaChannel = 0;
	if (file == NULL)
		return 0;
	n = fread(head, 1, sizeof(head), file);
	fclose(file);
	*fileFormat = image_type(head, n);
	*hasAlphaChannel = *fileFormat == IMG_PNG && n >= 26 && (head[25] == 4 || head[25] == 6);
	return *fileFormat != IMG_NONE;
}

/* Opens the HTML text editor on the text. There is no editor here, so the answer is always "not
   edited": NULL. */
uint16_t *HtmlTextCore_EditHtmlText(const uint16_t *htmlText)
{
	(void)htmlText;
	return NULL;
}

/* Frees a text returned by HtmlTextCore_EditHtmlText. */
int HtmlTextCore_FreeHtmlText(uint16_t *htmlText)
{
	free(htmlText);
	return 1;
}
