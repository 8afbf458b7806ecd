#!/usr/bin/env python3
"""Stand-in web server for everything TubeBox! reaches on the web: the video sites (YouTube and
its gdata feeds, Metacafe, Google Video, RCMovie, YouPorn, MyVideo, RedTube, PornHub), the ads
server, the update server and the container portal. None of them can be reached from here.

It listens on 127.0.0.1 and is used as the program's http proxy (http_proxy), so the addresses in
the code stay as they are. Pages are rendered from catalogue.json beside this file, in the markup
that each of the program's searchers reads; watch pages carry the file address each provider looks
for; file addresses serve a short real video made with ffmpeg, sent at a limited rate so that
downloads show progress.

Settings (environment): TUBEBOX_WEB_PORT (8642), TUBEBOX_WEB_RATE_KB (kilobytes a second a download
is sent at, 128), TUBEBOX_OFFER_VERSION (the version the update server offers; by default the
program's own, from src/TubeBox.csproj).
"""
import base64
import json
import os
import re
import subprocess
import sys
import tempfile
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, unquote_plus, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
CATALOGUE = json.load(open(os.path.join(HERE, 'catalogue.json'), encoding='utf-8'))
VIDEOS = CATALOGUE['videos']
PAGE_SIZE = CATALOGUE['page_size']
PORT = int(os.environ.get('TUBEBOX_WEB_PORT', '8642'))
RATE = int(os.environ.get('TUBEBOX_WEB_RATE_KB', '128')) * 1024
CACHE = os.path.join(tempfile.gettempdir(), 'tubebox-web')


def own_version():
    csproj = open(os.path.join(HERE, '..', '..', 'src', 'TubeBox.csproj'), encoding='utf-8').read()
    return re.search(r'<Version>([^<]+)</Version>', csproj).group(1)


def make_media():
    """A five-second test video (FLV, with sound) and a blank thumbnail, made once with ffmpeg."""
    os.makedirs(CACHE, exist_ok=True)
    media, thumb = os.path.join(CACHE, 'clip.flv'), os.path.join(CACHE, 'thumb.jpg')
    if not os.path.exists(media):
        subprocess.run(['ffmpeg', '-v', 'error', '-y', '-f', 'lavfi', '-i', 'testsrc=size=320x240:rate=25',
                        '-f', 'lavfi', '-i', 'sine=frequency=440:sample_rate=44100', '-t', '5',
                        '-c:v', 'flv1', '-b:v', '400k', '-c:a', 'libmp3lame', '-b:a', '128k', media + '.tmp.flv'], check=True)
        os.replace(media + '.tmp.flv', media)
    if not os.path.exists(thumb):
        subprocess.run(['ffmpeg', '-v', 'error', '-y', '-f', 'lavfi', '-i', 'color=white:size=120x90',
                        '-frames:v', '1', thumb], check=True)
    return open(media, 'rb').read(), open(thumb, 'rb').read()


def find(provider, vid):
    for v in VIDEOS:
        if v['provider'] == provider and v['id'] == vid:
            return v
    return None


def search(provider, term, page):
    """The provider's videos whose title or description holds the term, one page of them."""
    term = term.strip().lower()
    hits = [v for v in VIDEOS if v['provider'] == provider and term
            and (term in v['title'].lower() or term in v['description'].lower())]
    page = max(page, 1)
    return hits[(page - 1) * PAGE_SIZE:page * PAGE_SIZE]


def seconds(v):
    m, s = v['runtime'].split(':')
    return int(m) * 60 + int(s)


def file_url(host, provider, v):
    return 'http://%s/media/%s/%s.flv' % (host, provider.lower(), v['id'])


def hex_escape(text):
    return ''.join('%%%02X' % ord(c) for c in text)


def page(title, body):
    return '<html><head><title>%s</title></head><body>\n%s\n</body></html>\n' % (title, body)


def youtube_results(q, p):
    rows = []
    for v in search('YouTube', q, p):
        rows.append('<div class="video-entry">\n<a href="/watch?v=%s" title="%s"><img src="http://i.ytimg.com/vi/%s/default.jpg" /></a>\n'
                    '<span class="video-time">%s</span>\n<div class="video-description">\n%s\n</div>\n'
                    '<div class="video-clear-list-left"></div>\n</div>' % (v['id'], v['title'], v['id'], v['runtime'], v['description']))
    return page('YouTube - ' + q, '\n'.join(rows))


def youtube_watch(v):
    if v.get('nofile'):
        return page(v['title'], '<p>This video is unavailable.</p>')
    flash = ('<embed src="http://s.ytimg.com/swf/player.swf" flashvars="fmt_url_map=34|%s,5|%s&video_id=%s">'
             % (file_url('v1.lscache.youtube.com', 'YouTube', v), file_url('v2.lscache.youtube.com', 'YouTube', v), v['id']))
    return page(v['title'], '<script>var swfHTML = "%s";</script>' % hex_escape(flash))


def gdata_video(v):
    return ("<?xml version='1.0' encoding='UTF-8'?><entry><id>%s</id><title type='text'>%s</title><content type='text'>%s</content>"
            "<media:thumbnail url='http://i.ytimg.com/vi/%s/1.jpg'/><media:content duration='%d'/></entry>\n"
            % (v['id'], v['title'], v['description'], v['id'], seconds(v)))


def gdata_playlist(ids):
    links = ''.join("<entry><link rel='alternate' href='http://www.youtube.com/watch?v=%s&feature=youtube_gdata'/>"
                    "<link rel='related' href='http://www.youtube.com/watch?v=%s&feature=youtube_gdata'/></entry>\n" % (i, i) for i in ids)
    return "<?xml version='1.0' encoding='UTF-8'?><feed>\n%s</feed>\n" % links


def stars(rating):
    full, half = int(rating), rating - int(rating) >= 0.5
    return ''.join("<img src='http://is.myvideo.de/pics/m_star_%s_0.gif'/>" % c
                   for c in ['red'] * full + ['half'] * half + ['grey'] * (5 - full - half))


def myvideo_results(q, p):
    rows = []
    for v in search('MyVideo', q, p):
        m, s = v['runtime'].split(':')
        rows.append("<div class='entry'><a href=\"javascript:WL(\"%s\")\">+</a>"
                    "<a href='/watch/%s/clip'><img src='http://is.myvideo.de/media/myvideo/thumbs/%s_1.jpg'/></a>"
                    "<a href='/watch/%s/clip' class='entry-title'>%s</a>%s<span class='len'>%s:%s</span>"
                    "<div class='sCenter vAdded'>2010</div></div>" % (v['id'], v['id'], v['id'], v['id'], v['title'], stars(v['rating']), m.zfill(2), s))
    return page('MyVideo', '\n'.join(rows))


def myvideo_watch(v):
    thumbs = '' if v.get('nofile') else "<link rel='image_src' href='http://is.myvideo.de/media/myvideo/thumbs/%s_1.jpg' />" % v['id']
    return page(v['title'], "%s<div class='videohead'><a href='#' title=''>%s</a></div>"
                "<span style='display:none;'> Länge %s</span>" % (thumbs, v['title'], v['runtime']))


def rcmovie_results(q, p):
    rows = []
    for v in search('RCMovie', q, p):
        m, s = v['runtime'].split(':')
        rows.append('<tr><td class="search_hover1"><div><a href="http://www.rcmovie.de/video/%s/clip/" title="%s">'
                    '<img src="http://www.rcmovie.de/thumbs/%s.jpg"/></a><br />%s<br />Dabei seit: 01.04.2010<br />'
                    'Laufzeit: %d Min. %d Sek.</div></td></tr>' % (v['id'], v['title'], v['id'], v['description'], int(m), int(s)))
    return page('RCMovie', '<table>%s</table>' % '\n'.join(rows))


def rcmovie_watch(v):
    if v.get('nofile'):
        return page(v['title'], '<p>Video nicht gefunden.</p>')
    return page(v['title'], '<script>so.addVariable("file","%s.flv"); so.addVariable("server","3");</script>' % v['id'])


def redtube_results(q, p):
    rows = []
    for v in search('RedTube', q, p):
        rows.append('<div class="video"><a href="/%s" id="redtube_watch_%s" title="%s"><img src="http://images.redtube.com/thumbs/%s.jpg"/></a>'
                    '<span class="d">%s</span><div class="r">%.2f</div><div class="stars"></div></div>'
                    % (v['id'], v['id'], v['title'], v['id'], v['runtime'], v['rating']))
    return page('RedTube', '\n'.join(rows))


def marked_results(provider, q, p, row):
    return page(provider, '<ul>\n%s\n</ul>' % '\n'.join(row % dict(v, rating='%.1f' % v['rating']) for v in search(provider, q, p)))


METACAFE_ROW = ('<li class="catalogItem"><a href="http://www.metacafe.com/watch/%(id)s/clip/" title="%(title)s">'
                '<img src="http://s.mcstatic.com/thumb/%(id)s.jpg"/></a><span class="duration">%(runtime)s</span>'
                '<span class="rating">%(rating)s</span><p class="description">%(description)s</p></li>')
PORNHUB_ROW = ('<li class="videoblock"><a href="/view_video.php?viewkey=%(id)s" title="%(title)s">'
               '<img src="http://i.phncdn.com/thumbs/%(id)s.jpg"/></a><var class="duration">%(runtime)s</var>'
               '<div class="rating">%(rating)s</div></li>')
YOUPORN_ROW = ('<li class="videoBox"><a href="/watch/%(id)s/clip/" title="%(title)s">'
               '<img src="http://ss.youporn.com/thumbs/%(id)s.jpg"/></a><span class="duration">%(runtime)s</span>'
               '<span class="rating">%(rating)s</span></li>')


def googlevideo_page(v):
    lines = ["<script>var video={docid:'%s'};</script>" % v['id'],
             '<div id=video-title>%s</div><span id=video-duration>%s</span>' % (v['title'], v['runtime']),
             '<div id=short-desc-content>%s</div>' % v['description'],
             "<script>f('thumbnailUrl\\x3dhttp://video.google.com/thumbs/%s.jpg%%3Fsz%%3d\\x26w\\x3d120');</script>" % v['id']]
    if not v.get('nofile'):
        url = file_url('vp.video.google.com', 'GoogleVideo', v).replace(':', '%3A').replace('/', '%2F')
        lines.append("<script>f('videoUrl\\x3d%s\\x26');</script>" % url)
    return page(v['title'], '\n'.join(lines))


def tbc_container(provider):
    """A container in the program's .tbc format: one Base64 line per entry, fields split by \\x01."""
    lines = [base64.b64encode('\x01'.join([v['provider'], v['id'], v['title'], v['runtime']]).encode('utf-8')).decode('ascii')
             for v in VIDEOS if v['provider'] == provider and not v.get('nofile')]
    return '\r\n'.join(lines) + '\r\n'


class Handler(BaseHTTPRequestHandler):
    media = thumb = b''

    def log_message(self, fmt, *args):
        sys.stderr.write('[web] %s\n' % (fmt % args))

    def send(self, body, ctype='text/html; charset=utf-8', status=200):
        data = body.encode('utf-8') if isinstance(body, str) else body
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.send_header('Connection', 'close')
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(data)

    def send_media(self):
        self.send_response(200)
        self.send_header('Content-Type', 'video/x-flv')
        self.send_header('Content-Length', str(len(self.media)))
        self.send_header('Connection', 'close')
        self.end_headers()
        if self.command == 'HEAD':
            return
        chunk = max(RATE // 10, 1024)
        try:
            for i in range(0, len(self.media), chunk):
                self.wfile.write(self.media[i:i + chunk])
                self.wfile.flush()
                time.sleep(chunk / RATE)
        except (BrokenPipeError, ConnectionResetError):
            pass  # the download was cancelled

    def not_found(self):
        self.send(page('404', 'Not found'), status=404)

    def do_HEAD(self):
        self.do_GET()

    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.netloc or self.headers.get('Host', '')).split(':')[0].lower()
        path, q = unquote(url.path), {k: v[0] for k, v in parse_qs(url.query).items()}
        pg = lambda key: int(q[key]) if q.get(key, '').isdigit() else 1
        m = re.match(r'^/media/(\w+)/([\w-]+)\.flv$', path) or re.match(r'^/flvideo/([\w-]+)\.flv$', path)
        if m:
            provider = next((p for p in {v['provider'] for v in VIDEOS} if p.lower() == m.group(1)), 'RCMovie')
            v = find(provider, m.group(m.lastindex))
            return self.send_media() if v and not v.get('nofile') else self.not_found()
        if path.endswith('.jpg'):
            return self.send(self.thumb, 'image/jpeg')
        route = ROUTES.get(host)
        body = route(self, path, q, pg) if route else None
        if body is None:
            return self.not_found()
        if isinstance(body, tuple):
            return self.send(body[0], body[1])
        self.send(body)

    def watch(self, provider, vid, render):
        v = find(provider, vid)
        return render(v) if v else None


def youtube(h, path, q, pg):
    if path == '/results':
        return youtube_results(q.get('search_query', ''), pg('page'))
    if path == '/watch':
        return h.watch('YouTube', q.get('v', ''), youtube_watch)


def gdata(h, path, q, pg):
    m = re.match(r'^/feeds/api/videos/([\w-]+)$', path)
    if m:
        return h.watch('YouTube', m.group(1), gdata_video)
    m = re.match(r'^/feeds/api/playlists/(\w+)$', path)
    if m and m.group(1) in CATALOGUE['playlists']:
        return gdata_playlist(CATALOGUE['playlists'][m.group(1)])


def myvideo(h, path, q, pg):
    if path == '/news.php':
        return myvideo_results(q.get('searchWord', ''), pg('lpage'))
    m = re.match(r'^/watch/(\d+)/?', path)
    if m:
        return h.watch('MyVideo', m.group(1), myvideo_watch)


def rcmovie(h, path, q, pg):
    m = re.match(r'^/search/(.*)/(\d+)/$', path)
    if m:
        return rcmovie_results(m.group(1), int(m.group(2)))
    m = re.match(r'^/video/([^/]+)/', path)
    if m:
        return h.watch('RCMovie', m.group(1), rcmovie_watch)


def redtube(h, path, q, pg):
    if path == '/' and 'search' in q:
        return redtube_results(q['search'], pg('page'))
    m = re.match(r'^/(\d+)$', path)
    if m:
        return h.watch('RedTube', m.group(1), lambda v: page(v['title'], '' if v.get('nofile') else
                       "<script>var videoUrl='%s';</script>" % file_url('dl.redtube.com', 'RedTube', v)))


def metacafe(h, path, q, pg):
    m = re.match(r'^/tags/(.+)/page-(\d+)/$', path)
    if m:
        return marked_results('Metacafe', m.group(1), int(m.group(2)), METACAFE_ROW)
    m = re.match(r'^/watch/(\d+)/', path)
    if m:
        return h.watch('Metacafe', m.group(1), lambda v: page(v['title'], '' if v.get('nofile') else
                       '<script>var flashVars = {"mediaURL":"%s"};</script>' % file_url('v.mccont.com', 'Metacafe', v)))


def pornhub(h, path, q, pg):
    if path == '/video/search':
        return marked_results('PornHub', q.get('search', ''), pg('page'), PORNHUB_ROW)
    if path == '/view_video.php':
        return h.watch('PornHub', q.get('viewkey', ''), lambda v: page(v['title'], '' if v.get('nofile') else
                       '<script>var flashvars = {"video_url":"%s"};</script>' % file_url('cdn.pornhub.com', 'PornHub', v)))


def youporn(h, path, q, pg):
    if path == '/search/':
        return marked_results('YouPorn', q.get('query', ''), pg('page'), YOUPORN_ROW)
    m = re.match(r'^/watch/(\d+)/', path)
    if m:
        if 'age_check=1' not in (h.headers.get('Cookie') or ''):
            return page('YouPorn', '<form action="/age_check">Are you 18 or older?</form>')
        return h.watch('YouPorn', m.group(1), lambda v: page(v['title'], '' if v.get('nofile') else
                       '<a href="%s">Download</a>' % file_url('download.youporn.com', 'YouPorn', v)))


def googlevideo(h, path, q, pg):
    if path == '/videoplay':
        return h.watch('GoogleVideo', q.get('docid', ''), googlevideo_page)


def ads(h, path, q, pg):
    if path == '/ads_info.xml':
        return open(os.path.join(HERE, 'ads_info.xml'), encoding='utf-8').read(), 'text/xml; charset=utf-8'


def updates(h, path, q, pg):
    if path == '/version':
        return os.environ.get('TUBEBOX_OFFER_VERSION') or own_version(), 'text/plain'
    if path == '/Setup.exe':
        return b'Stand-in for the TubeBox! installer.\n', 'application/octet-stream'


def portal(h, path, q, pg):
    providers = sorted({v['provider'] for v in VIDEOS})
    if path == '/' and q.get('section') == 'tbc':
        return page('TubeBox! Container', '<ul>%s</ul>' % ''.join(
            '<li><a href="http://media-portal.example/tbc/%s.tbc">%s</a></li>' % (p, p) for p in providers))
    m = re.match(r'^/tbc/(\w+)\.tbc$', path)
    if m and m.group(1) in providers:
        return tbc_container(m.group(1)), 'application/octet-stream'
    if path == '/random_tbc_banner.php':
        return page('Banner', '<b>TubeBox! Container</b> %s' % q.get('keywords', ''))
    if path == '/':
        return page('TubeBox! Portal', '<h1>TubeBox! Container-Portal</h1>')


ROUTES = {
    'www.youtube.com': youtube, 'gdata.youtube.com': gdata, 'www.myvideo.de': myvideo, 'www.rcmovie.de': rcmovie,
    'www.redtube.com': redtube, 'www.metacafe.com': metacafe, 'www.pornhub.com': pornhub, 'youporn.com': youporn,
    'video.google.com': googlevideo, 'ads.example': ads, 'updates.example': updates,
    'media-portal.example': portal, 'www.media-portal.example': portal,
}


if __name__ == '__main__':
    Handler.media, Handler.thumb = make_media()
    server = ThreadingHTTPServer(('127.0.0.1', PORT), Handler)
    server.daemon_threads = True
    print('TubeBox! web stand-in on 127.0.0.1:%d' % PORT, flush=True)
    server.serve_forever()
