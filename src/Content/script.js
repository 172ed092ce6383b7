// Page turning of the HTML preview (Album.htm, written by AlbumMaker.Tools.HTMLPreviewCreator):
// page n is the picture Album_files/n.jpg, named labels[n - 1]; numPics and labels come from
// script_params.js. Saved with a UTF-8 byte-order mark: Album.htm is UTF-16, which a script
// without one is read as.
var current = 1;

function Show(page)
{
	current = page;
	document.images['ImgSample'].src = 'Album_files/' + page + '.jpg';
	document.getElementById('page_a').innerHTML = labels[page - 1];
}

function First()
{
	Show(1);
}

function Back()
{
	if (current > 1)
	{
		Show(current - 1);
	}
}

function Next()
{
	if (current < numPics)
	{
		Show(current + 1);
	}
}

function Last()
{
	Show(numPics);
}
