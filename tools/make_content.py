#!/usr/bin/env python3
"""Writes the game's placeholder content into Content/: run from the repo root as
`python3 tools/make_content.py`. Everything here stands in for content the project does not have:

- art: a blank one-colour PNG at every path LoadGameArt asks for (read from src/Game1.Loading.cs), sized
  for its use; "none" frames (tile 0, the upper layers) are transparent, Art/whiteout is white;
- sound: silent SoundEffect XNBs, and Song XNBs that name Music/silence.ogg (made with sox and
  oggenc when those are installed);
- video: XNBs read by the VideoReader stand-in in stubs/Video.cs, holding a length in ms;
- effects: the two lighting effects as MGFX v10 (GLSL) inside EffectReader XNBs;
- level data (written by the build, `maps` alone): Content/MapData, prefab set 0 (hub screens 0..4) and 1..5 (each zone's mission
  rooms, as many as the missions in src/Game1.Missions.cs ask for).
The SpriteFonts are built separately from Content/Fonts/*.spritefont (see README)."""
import os, re, struct, subprocess, sys, zlib

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
CONTENT = os.path.join(ROOT, "Content")


def out(path, data):
    path = os.path.join(CONTENT, path)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)


# ---------------------------------------------------------------- art
def png(w, h, rgba):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    row = b"\0" + bytes(rgba) * w
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(row * h, 9)) + chunk(b"IEND", b""))


CONSTS = {"NumOfBG2Art": 32, "NumOfCitArt": 63, "NumOfAnimOVArt": 100, "NumOfStoryBGs": 1, "NumOfShopArt": 16,
          "NumOfTileArt": 142, "NumOfAnimBGArt": 128, "NumOfBGArt": 83, "NumOfOVArt": 69}


def art_names():
    src = open(os.path.join(ROOT, "src", "Game1.Loading.cs")).read()
    body = src[src.index("void LoadGameArt"):src.index("void LoadSFX")]
    names = set(re.findall(r'Load<Texture2D>\("([^"]+)"\)', body))
    # A loop loads prefix + i, or prefix + a where a = i + 1.
    loops = r'for \(int i = (\d+); i < (\w+); i\+\+\)[^"]*?Load<Texture2D>\("([^"]+)" \+ (i|a)\)'
    for start, end, prefix, index in re.findall(loops, body):
        offset = 1 if index == "a" else 0
        names.update(prefix + str(i + offset) for i in range(int(start), int(CONSTS.get(end, end))))
    return sorted(names)


FULL = (1024, 768)
DIALOG = (700, 428)
SIZES = [  # first match wins: (path pattern, size, colour)
    (r"^Art/whiteout$", FULL, (255, 255, 255, 255)),
    (r"^Art/Tiles/0$", (32, 32), (0, 0, 0, 0)),
    (r"^Art/Tiles/", (32, 32), (90, 70, 50, 255)),
    (r"^Art/(BGs|OVs|AnimOVs)/", (32, 32), (0, 0, 0, 0)),
    (r"^Art/Shops/0$", (32, 32), (0, 0, 0, 0)),
    (r"^Art/Shops/", (32, 32), (230, 180, 40, 255)),
    (r"^Art/BG2/", (32, 32), (70, 130, 70, 255)),
    (r"^Art/AnimBGs/(1[6-9]|2[0-3])$", (32, 32), (60, 60, 200, 255)),
    (r"^Art/AnimBGs/2[4-7]$", (32, 32), (200, 60, 200, 255)),
    (r"^Art/AnimBGs/", (32, 32), (40, 90, 140, 255)),
    (r"^Art/(LSs|Rain/bg|Instro|StoryBGs|GiftWrap)", FULL, (40, 40, 60, 255)),
    (r"^Art/Menu/(mainscreen|blankland|options|credits)$", FULL, (120, 160, 200, 255)),
    (r"^Art/Effects/", (2048, 768), (255, 255, 255, 40)),
    (r"^Art/Rain/fuzz", FULL, (200, 200, 255, 30)),
    (r"^Art/Menu/(citconbg|selectmissionbg|missionclearbg|roomchallengebg|gamemenubg|betaend)$|^Art/ShopInt/|^Art/Tutorials/\d$", DIALOG, (235, 235, 220, 230)),
    (r"^Art/Menu/(playbutton|optionsbutton|creditsbutton|backbutton)$", (280, 64), (250, 250, 250, 255)),
    (r"^Art/Menu/menubutton$", (330, 32), (250, 250, 250, 255)),
    (r"^Art/Menu/datasheet$", (245, 348), (250, 250, 240, 255)),
    (r"^Art/Menu/missionbg$", (87, 87), (200, 220, 250, 255)),
    (r"^Art/Menu/(exitbutton|abort|quitgame|scrapsbutton|gamemenubutton|equipbutton|hatbutton|costumebutton)$", (86, 26), (200, 60, 60, 255)),
    (r"^Art/Menu/(nextbutton|prevbutton)$", (68, 26), (60, 60, 200, 255)),
    (r"^Art/Menu/infobox", (220, 200), (255, 255, 230, 240)),
    (r"^Art/Menu/cursor$", (12, 12), (255, 255, 255, 255)),
    (r"^Art/HUD/titlehud$", (1024, 40), (255, 255, 255, 160)),
    (r"^Art/HUD/upgradenote$", (450, 110), (255, 255, 230, 255)),
    (r"^Art/Upgrades/", (84, 84), (120, 200, 120, 255)),
    (r"^Art/Bosses/", (128, 128), (180, 30, 30, 255)),
    (r"^Art/Miniboss/", (96, 96), (200, 100, 30, 255)),
    (r"^Art/Citz/Frames/", (64, 64), (250, 210, 160, 255)),
    (r"^Art/Citz/", (32, 32), (250, 210, 160, 255)),
    (r"^Art/Bob/(Hats|Costumes)/", (32, 32), (0, 0, 0, 0)),
    (r"^Art/Bob/", (32, 32), (240, 240, 80, 255)),
    (r"^Art/Objects/", (32, 32), (220, 40, 40, 255)),
    (r"^Art/(Coins|Scraps)/", (24, 24), (250, 200, 0, 255)),
    (r"^Art/(Shots|Bombs|Lasers)/", (16, 16), (250, 120, 200, 255)),
    (r"^Art/Explosions/", (64, 64), (250, 160, 40, 200)),
    (r"^Art/target$", (128, 128), (255, 255, 255, 60)),
    (r"", (32, 32), (200, 200, 200, 255)),
]


def write_art():
    cache = {}
    for name in art_names():
        size, colour = next((s, c) for p, s, c in SIZES if re.search(p, name))
        key = (size, colour)
        if key not in cache:
            cache[key] = png(size[0], size[1], colour)
        out(name + ".png", cache[key])


# ---------------------------------------------------------------- XNB
def s7(n):
    b = b""
    while True:
        if n < 0x80:
            return b + bytes([n])
        b += bytes([(n & 0x7F) | 0x80])
        n >>= 7


def string(s):
    s = s.encode()
    return s7(len(s)) + s


def xnb(readers, body):
    data = s7(len(readers)) + b"".join(string(r) + struct.pack("<i", 0) for r in readers) + s7(0) + s7(1) + body
    return b"XNBd" + bytes([5, 0]) + struct.pack("<I", len(data) + 10) + data


READER = "Microsoft.Xna.Framework.Content."


def write_sound():
    rate, ms = 22050, 100
    fmt = struct.pack("<HHIIHHH", 1, 1, rate, rate * 2, 2, 16, 0)
    pcm = bytes(rate * ms // 1000 * 2)
    effect = struct.pack("<i", len(fmt)) + fmt + struct.pack("<i", len(pcm)) + pcm + struct.pack("<iii", 0, len(pcm) // 2, ms)
    for name in ["bobhurt", "berryshot", "buyupgrade", "explosion1", "enemyhit", "bobdeath", "getscrap", "getcoin", "getlife", "dink"]:
        out("SFX/" + name + ".xnb", xnb([READER + "SoundEffectReader"], effect))
    song = xnb([READER + "SongReader", READER + "Int32Reader"], string("silence.ogg") + s7(2) + struct.pack("<i", 1000))
    for name in ["V0", "V1"] + ["S%d" % i for i in range(10)]:
        out("Music/" + name + ".xnb", song)
    ogg = os.path.join(CONTENT, "Music", "silence.ogg")
    if not os.path.exists(ogg):
        subprocess.run(["sox", "-n", "-r", "22050", "-c", "1", "-b", "16", "/tmp/silence.wav", "trim", "0", "1"], check=True)
        subprocess.run(["oggenc", "-Q", "/tmp/silence.wav", "-o", ogg], check=True)


def write_video():
    for i in range(2):
        out("Videos/SMBV%d.xnb" % i, xnb(["Super_Mega_Bob.VideoReader, SuperMegaBob"], struct.pack("<i", 3000)))


# ---------------------------------------------------------------- effects (MGFX v10, GLSL)
VERTEX = """#ifdef GL_ES
precision highp float;
precision mediump int;
#endif
uniform vec4 posFixup;
attribute vec4 vs_v0;
attribute vec4 vs_v1;
attribute vec4 vs_v2;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
void main()
{
	gl_Position = vs_v0;
	vFrontColor = vs_v1;
	vTexCoord0 = vs_v2;
	gl_Position.y = gl_Position.y * posFixup.y;
	gl_Position.xy += posFixup.zw * gl_Position.ww;
	gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
}
"""

POINT_LIGHT = """#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif
uniform vec4 ps_uniforms_vec4[6];
varying vec4 vTexCoord0;
void main()
{
	float strength = ps_uniforms_vec4[0].x;
	vec3 position = ps_uniforms_vec4[1].xyz;
	vec4 color = ps_uniforms_vec4[2];
	float decay = ps_uniforms_vec4[3].x;
	vec2 pixel = vTexCoord0.xy * vec2(ps_uniforms_vec4[4].x, ps_uniforms_vec4[5].x);
	float fade = clamp(1.0 - distance(pixel, position.xy) / decay, 0.0, 1.0);
	gl_FragColor = vec4(color.rgb * strength * fade * fade, 1.0);
}
"""

COMBINE = """#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif
uniform vec4 ps_uniforms_vec4[3];
uniform sampler2D ps_s0;
uniform sampler2D ps_s1;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
void main()
{
	vec4 color = texture2D(ps_s0, vTexCoord0.xy);
	vec4 light = texture2D(ps_s1, vTexCoord0.xy);
	vec3 lit = ps_uniforms_vec4[2].rgb * ps_uniforms_vec4[0].x + light.rgb * ps_uniforms_vec4[1].x;
	gl_FragColor = vec4(color.rgb * min(lit, vec3(1.0)), color.a) * vFrontColor;
}
"""


def shader(vertex, code, samplers=(), cbuffers=(), attributes=()):
    b = struct.pack("<?i", vertex, len(code)) + code.encode() + bytes([len(samplers)])
    for slot, name, param in samplers:
        b += bytes([0, slot, slot, 0]) + string(name) + bytes([param])
    b += bytes([len(cbuffers)]) + bytes(cbuffers) + bytes([len(attributes)])
    for name, usage in attributes:
        b += string(name) + bytes([usage, 0]) + struct.pack("<h", 0)
    return b


def effect(key, params, cbuffer, shaders, technique, passes):
    """params: (name, class, type, rows, columns); cbuffer: parameter indexes packed one vec4 each."""
    b = struct.pack("<i", 1) + string("ps_uniforms_vec4") + struct.pack("<hi", 16 * len(cbuffer), len(cbuffer))
    for slot, index in enumerate(cbuffer):
        b += struct.pack("<iH", index, 16 * slot)
    b += struct.pack("<i", len(shaders)) + b"".join(shaders) + struct.pack("<i", len(params))
    for name, klass, kind, rows, columns in params:
        b += bytes([klass, kind]) + string(name) + string("") + struct.pack("<i", 0) + bytes([rows, columns])
        b += struct.pack("<ii", 0, 0) + (struct.pack("<f", 0) * rows * columns if kind == 3 else b"")
    b += struct.pack("<i", 1) + string(technique) + struct.pack("<ii", 0, len(passes))
    for name, vs, ps in passes:
        b += string(name) + struct.pack("<iii", 0, vs, ps) + bytes([0, 0, 0])
    mgfx = b"MGFX" + bytes([10, 0]) + struct.pack("<i", key) + b + b"MGFX"
    return xnb([READER + "EffectReader"], struct.pack("<i", len(mgfx)) + mgfx)


def write_effects():
    scalar, vector, texture = (0, 3, 1, 1), (1, 3, 1, 4), (3, 7, 0, 0)
    attributes = [("vs_v0", 0), ("vs_v1", 1), ("vs_v2", 2)]
    light = [("lightStrength",) + scalar, ("lightPosition", 1, 3, 1, 3), ("lightColor",) + vector,
             ("lightDecay",) + scalar, ("screenWidth",) + scalar,
             ("screenHeight",) + scalar, ("specularStrength",) + scalar, ("ambientColor",) + vector,
             ("coneDirection", 1, 3, 1, 3), ("NormalMap",) + texture, ("ColorMap",) + texture]
    out("Effects/MultiTarget.xnb", effect(0x5101, light, [0, 1, 2, 3, 4, 5],
        [shader(True, VERTEX, attributes=attributes), shader(False, POINT_LIGHT, cbuffers=[0])],
        "DeferredPointLight", [("Pass1", 0, 1)]))
    combined = [("ambient",) + scalar, ("lightAmbient",) + scalar, ("ambientColor",) + vector,
                ("ColorMap",) + texture, ("ShadowMap",) + texture, ("NormalMap",) + texture]
    out("Effects/DeferredCombined.xnb", effect(0x5102, combined, [0, 1, 2],
        [shader(False, COMBINE, samplers=[(0, "ps_s0", 3), (1, "ps_s1", 4)], cbuffers=[0])],
        "DeferredCombined2", [("Pass1", -1, 0)]))


# ---------------------------------------------------------------- level data
LAYERS = ["tid", "aod", "ovd", "bgd", "b2d", "abd", "obd", "shd", "cod", "lid", "czd", "mbd"]
NONE = {"obd": 210, "czd": 255}


def tile(row, col):
    return row * 31 + col


def mission_rooms():
    src = open(os.path.join(ROOT, "src", "Game1.Missions.cs")).read()
    zones = []
    for zone in ["StartZone", "SandZone", "ForestZone", "ScaryZone", "StormrockZone"]:
        rooms = {int(m): int(n) for m, n in re.findall(zone + r"MissionData\[(\d+)\]\.NumOfRooms = (\d+);", src)}
        bosses = {int(m) for m in re.findall(zone + r"MissionData\[(\d+)\]\.Boss = true;", src)}
        zones.append([(rooms.get(m, 0), m in bosses) for m in range(32)])
    return zones


def hub_screen(screen, layers):
    s = screen * 713
    layers["abd"][s + tile(11, 2)] = 4          # entry, and the door back
    if screen < 4:
        layers["abd"][s + tile(11, 28)] = 5     # the door on to the next screen
    layers["abd"][s + tile(4, 15)] = 6          # mission portal
    for k in range(3):                          # shops 3 * screen + 1 .. 3 * screen + 3
        layers["shd"][s + tile(18, 9 + 6 * k)] = 3 * screen + k + 1
    layers["czd"][s + tile(7, 6)] = screen * 12
    layers["czd"][s + tile(7, 24)] = screen * 12 + 1
    for col in range(11, 20):
        layers["tid"][s + tile(14, col)] = 1
    layers["lid"][s + tile(4, 15)] = 8
    layers["lid"][s + tile(11, 28)] = 4


def mission_room(zone, room, boss, miniboss, layers):
    s = room * 713
    layers["abd"][s + tile(11, 2)] = 4
    if boss:
        return
    layers["abd"][s + tile(11, 28)] = 5
    for k, (row, col) in enumerate([(5, 10), (5, 20), (17, 10), (17, 20), (11, 15)]):
        layers["obd"][s + tile(row, col)] = (zone * 9 + room + k) % 44
    for k, (row, col) in enumerate([(3, 5), (3, 25), (19, 5), (19, 25), (8, 15), (14, 15)]):
        layers["cod"][s + tile(row, col)] = 1 + (k + room) % 6
    for row in range(8, 15):
        layers["tid"][s + tile(row, 7)] = 140 if row == 11 else 1
    layers["lid"][s + tile(11, 28)] = 2
    if miniboss:
        layers["mbd"][s + tile(11, 15)] = 1 + zone
        layers["obd"][s + tile(11, 15)] = 210


def write_maps():
    for number, missions in enumerate([None] + mission_rooms()):
        layers = {name: bytearray([NONE.get(name, 0)]) * 106950 for name in LAYERS}
        if number == 0:
            for screen in range(5):
                hub_screen(screen, layers)
        else:
            room, miniboss_placed = 0, False
            for rooms, boss in missions:
                for r in range(rooms):
                    miniboss = not boss and not miniboss_placed and rooms > 1 and r == rooms - 1
                    mission_room(number - 1, room, boss, miniboss, layers)
                    miniboss_placed |= miniboss
                    room += 1
        for name in LAYERS:
            out("MapData/%dprefabs.%s" % (number, name), bytes(layers[name]))


if __name__ == "__main__":
    # The build runs "maps" alone, since the level data is not kept in the repository.
    if sys.argv[1:] != ["maps"]:
        write_art()
        write_sound()
        write_video()
        write_effects()
    write_maps()
