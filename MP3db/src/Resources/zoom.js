// The full-size cover shown over the page while the mouse rests on the album cover (zoom.js).
// The cover image carries the full-size picture's address in its lowsrc attribute.

var zoomTimer = null;

function showFullCover(img, delay) {
    cancelFullCover();
    var src = img.getAttribute('lowsrc');
    if (!src)
        return;
    zoomTimer = setTimeout(function () {
        var zoom = document.getElementById('fullCover');
        if (!zoom) {
            zoom = document.createElement('div');
            zoom.id = 'fullCover';
            zoom.onclick = cancelFullCover;
            document.body.appendChild(zoom);
        }
        zoom.innerHTML = '<img src="' + src + '">';
        zoom.style.display = 'block';
    }, delay);
}

function cancelFullCover() {
    if (zoomTimer)
        clearTimeout(zoomTimer);
    zoomTimer = null;
    var zoom = document.getElementById('fullCover');
    if (zoom)
        zoom.style.display = 'none';
}
