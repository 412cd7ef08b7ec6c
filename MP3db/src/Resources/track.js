// Page functions of the track page np.html (track.js); album.js holds the shared ones.

function OnLoad(albumId, trackId, animate) {
    $('#track' + trackId).addClass('playing');
    if (animate == 1)
        $('.page').hide().fadeIn(300);
}
