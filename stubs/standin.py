#!/usr/bin/env python3
"""Stand-in for the servers the program talks to and that can't be had here: the betting
platforms (one family a protocol, as the client classes in src/IntelligentPlanning speak them)
and the vendor's services (the encrypted platform-line list, the account service, the shared
draw history, the images, the update check and the remote log sink), and the CG game host the
sites hand their 涨跌 players to (POST /graphql). One port for all of it; the
GDYL/DDYL VR game host answers on the next port and the VELTERIX WebSocket push on the one after.
Each platform-list entry's line is http://127.0.0.1:<port>/<slot>: the first path segment names
the slot, so clients of families sharing a path (XBYL's and DZYL's /user/money) get their own
answer shape. A token the stand-in did not give out is refused as each family's client expects
(401, 417, or a "请登录" text); a licence or activation call to the account service is refused.

Draws are made on a clock: every lottery draws each PERIOD seconds, with random codes in its
group's range, one draw a group, so every site and the shared history give an issue the same
code. A site knows its own lottery ids: GDYL's (gdyl, yxyl, lgzx), its VR host's and WTYL's are
the tables their clients name; the other families take the ids the account's mapping
gives (1-99 时时彩, 100-199 11选5, 200-299 PK10, 300-399 快3). An empty or unknown id is refused.
Accounts: user "test", password "123456", balance 10000 (USDT or CNY where a site keeps both); a
bet is refused past the balance or on an issue already drawn, else the stake is deducted. A site
knows its own play ids too (each family's table, as its client names them): each part of a bet is
counted (count()) and, when its issue is drawn, settled (won()) by its play's rule, each winning
note paid at the odds the sites answer (1960: 1.96 a 2-yuan note won at one in a thousand, 0.98 of
the note's stake over its chance, a 龙虎 note half that; a 快3 和值 note over its own, a PK10 和值 at
one prize, a 任 play over each choice of the positions its client sends); a CG or DZYL 涨跌 bet is
paid 1.96 on the price's move, its stake back on none (a CG order charged its stake for each pick).
QuickLine and FDYL, which read a prize for each play, answer it from the same chance (chances()); a
play of several prizes is answered in the form its client reads (mixed()).

    python3 stubs/standin.py [--port 8080] [--period 60] [--version 1.0]     (8081 VR, 8082 socket)
"""
import base64, hashlib, json, random, re, socket, sys, threading, time
from itertools import combinations, permutations, product
from math import comb, factorial, perm, prod
from datetime import datetime
from fractions import Fraction
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape

PORT = int(sys.argv[sys.argv.index("--port") + 1]) if "--port" in sys.argv else 8080
VERSION = sys.argv[sys.argv.index("--version") + 1] if "--version" in sys.argv else "1.0"
PERIOD = int(sys.argv[sys.argv.index("--period") + 1]) if "--period" in sys.argv else 60
USERS = {"test": {"pw": "123456", "balance": {"CNY": 10000.0, "USDT": 10000.0, "TRX": 10000.0}}}
TOKENS = {}
BETS = []
LOCK = threading.RLock()
PT_KEY = "PTLINE\0\0"  # AppInfo.PtKey, zero-padded to the eight bytes DES takes
SLOTS = ["gdyl", "yxyl", "lgzx", "sund", "fdyl", "hryl", "hryl2", "xoyl", "fbao", "shyl", "wtyl", "sjyl", "mtyl",
         "ysyl", "jdyl", "jyyl", "ndyl", "qiyi", "ddyl", "xhui", "lszx", "olyl", "tmyl", "llyl", "dzyl", "ztyl",
         "xbyl", "xlyl", "cyyl", "velterix"]


def dumps(o):
    return json.dumps(o, separators=(",", ":"), ensure_ascii=False)


def ids(groups):
    return {str(i): g for g, lids in groups.items() for i in lids}


GDYL_IDS = ids({"ssc": (1, 4, 5, 6, 16, 25, 31, 32, 42, 55, 56, 59, 60, 85, 127, 128, 129, 145, 149, 150, 151, 157, 161, 163,
                        178, 179, 181), "11x5": (10, 11, 12, 13, 14, 17, 38, 51, 53, 54, 65), "pk10": (19, 20, 158), "pk6": (159,)})
VR_IDS = ids({"ssc": (1, 11, 34), "pk10": (2,)})
WTYL_IDS = ids({"ssc": (20, 22, 190, 191, 192, 218, 227, 228, 235, 250, 251, 271, 287, 288, 306, 307, 308, 309, 312, 314, 343,
                        344, 345, 346, 347, 348, 349, 350), "11x5": (25, 28, 291, 295), "pk10": (149, 169, 232, 292, 296),
                "pk6": (310,), "k3": (289, 293)})
SITE_IDS = {"gdyl": GDYL_IDS, "yxyl": GDYL_IDS, "lgzx": GDYL_IDS, "wtyl": WTYL_IDS}
# Each group's codes: how many, lowest, highest, and whether each is drawn once (a ranking).
GROUPS = {"ssc": (5, 0, 9, False), "11x5": (5, 1, 11, True), "pk10": (10, 1, 10, True), "pk6": (6, 1, 6, True),
          "k3": (3, 1, 6, False)}


def game(h, lid):
    """The lottery lid names at the handler's site, as (id, group); None where the site has none."""
    lid = str(lid if lid is not None else "").strip()
    table = VR_IDS if h.server.server_port == PORT + 1 else SITE_IDS.get(h.slot)
    if table is not None:
        return (lid, table[lid]) if lid in table else None
    n = int(lid) if lid.isdigit() else 0
    return (lid, ("ssc", "11x5", "pk10", "k3")[n // 100]) if 0 < n < 400 else None


def no_game(h):
    h.send({"code": 404, "msg": "彩种不存在", "success": False, "message": "彩种不存在"}, 404)


def draw(g, n):
    """The code of draw number n of the lottery g (id, group), as a list of strings: one draw a group each period, the
    same whichever site or service names the lottery, by whichever id."""
    r = random.Random("%s:%d" % (g[1], n))
    count, low, high, once = GROUPS[g[1]]
    codes = r.sample(range(low, high + 1), count) if once else [r.randint(low, high) for _ in range(count)]
    return ["%02d" % x if high > 9 else str(x) for x in codes]


def issue(n):
    """Issue name of draw n: the day and the draw's number in that day."""
    t = n * PERIOD
    return datetime.fromtimestamp(t).strftime("%Y%m%d") + "-%04d" % (t % 86400 // PERIOD + 1)


def history(g, count):
    """The last count draws of the lottery g, newest first, as (issue, code list, draw number)."""
    now = int(time.time()) // PERIOD
    return [(issue(n), draw(g, n), n) for n in range(now, now - count, -1)]


def next_issue():
    return issue(int(time.time()) // PERIOD + 1)


def des_encrypt(text, key):
    """DES-CBC with the key as IV, base64, as the program's BetCalculator.Encrypt reads it."""
    import subprocess
    k = key.encode("ascii").hex()
    out = subprocess.run(["openssl", "enc", "-des-cbc", "-K", k, "-iv", k, "-base64", "-A", "-provider", "legacy",
                          "-provider", "default"], input=text.encode("utf-8"), capture_output=True)
    if out.returncode:
        out = subprocess.run(["openssl", "enc", "-des-cbc", "-K", k, "-iv", k, "-base64", "-A"],
                             input=text.encode("utf-8"), capture_output=True)
    return out.stdout.decode()


def notes(number):
    """Notes in a bet number: one a token, a run of single digits one a digit ("13" = 2)."""
    toks = [t for t in re.split(r"[,|\s;]+", str(number).replace("*", "")) if t]
    return max(1, sum(len(t) if len(t) > 2 and t.isdigit() or (len(t) == 2 and t[0] != "0") else 1 for t in toks))


def login(user, pw):
    u = USERS.get((user or "").lower())
    if not u or u["pw"] != pw:
        return None
    tok = hashlib.md5(("%s%f" % (user, time.time())).encode()).hexdigest()
    TOKENS[tok] = user.lower()
    return tok


def on_sale(iss):
    """The draw number of an issue not drawn yet, as the site or its client writes it (the issue,
    its digits, or them without the century); None for an issue drawn or unknown."""
    d, now = re.sub(r"\D", "", str(iss)), int(time.time()) // PERIOD
    for n in range(now + 1, now + 10):
        full = re.sub(r"\D", "", issue(n))
        if full.endswith(d) and len(d) >= len(full) - 2:
            return n
    return None


def picks(number, width):
    """A 定位胆 number's codes at each position: positions split by "|" (or "," where no "|"),
    codes by "," or space, else cut width digits each; a list of lists is taken as it is."""
    if isinstance(number, list):
        return [[str(c) for c in p if str(c).isdigit()] for p in number]
    pos = number.replace("*", "").split("|") if "|" in number else number.replace("*", "").split(",")
    return [[c for c in re.split(r"[,\s]+", p) if c.isdigit()] if re.search(r"[,\s]", p) else re.findall(r"\d{1,%d}" % width, p)
            for p in pos]


def place(user, amount, n, g=None, lines=(), cur="CNY"):
    """Deducts a stake in the currency for the issue on sale (n, from on_sale) of the lottery g:
    "" when taken, else the site's reason. lines are the bet's parts, each (the play's name, the
    number as the site's client writes it, the stake of one note)."""
    with LOCK:
        if n is None:
            return "该期已停止投注"
        if amount <= 0 or amount > balance(user, cur):
            return "余额不足"
        USERS[user]["balance"][cur] -= amount
        BETS.append({"user": user, "n": n, "g": g, "lines": lines, "cur": cur})
        return ""


def balance(user, cur="CNY"):
    """The balance in the currency once each bet whose issue is drawn is settled: each part is
    paid what won() gives it."""
    with LOCK:
        for bet in [b for b in BETS if b["user"] == user and b["n"] <= int(time.time()) // PERIOD]:
            BETS.remove(bet)
            for play, number, unit in bet["lines"]:
                USERS[user]["balance"][bet["cur"]] += unit * won(play, number, bet["g"], bet["n"])
        return USERS[user]["balance"][cur]


def plays(groups):
    """A site's play table: per lottery group, its play id to the play's name, given as "id name ..."."""
    return {g: dict(zip(t.split()[::2], t.split()[1::2])) for g, t in groups.items()}


SPANS = {"五星": (0, 5), "前四": (0, 4), "后四": (1, 5), "前三": (0, 3), "中三": (1, 4), "后三": (2, 5), "前二": (0, 2), "后二": (3, 5)}
PLACES = {p: i for names in ("万位 千位 百位 十位 个位", "第一位 第二位 第三位 第四位 第五位", "冠军 亚军 第三名 第四名 第五名 第六名")
          for i, p in enumerate(names.split())}
WORDS = {"dragon": "龙", "tiger": "虎", "tie": "和", "big": "大", "small": "小", "single": "单", "double": "双"}


def tokens(number, width):
    """The codes of a number in order: a list's items, else the words between separators, a run
    of digits cut width digits each."""
    if isinstance(number, list):
        return [t for x in number for t in tokens(x, width)]
    return [WORDS.get(t, t) for w in re.split(r"[^0-9a-z\u4e00-\u9fff]+", str(number))
            for t in (re.findall(r"\d{1,%d}" % width, w) if w.isdigit() else [w]) if t]


def entries(number, width):
    """The notes of a single-entry number (直选单式, 组选单式, ...), each its codes: a list's items, else split by "," or "|"."""
    return [tokens(e, width) for e in (number if isinstance(number, list) else re.split(r"[,|;]", str(number)))]


def sides(number):
    """A number's picks in each of its parts (a 大小单双's two positions, a 胆拖's fixed codes and the others, ...), split
    by "|" where there is one, else by "," or "-", as characters."""
    return [[c for t in tokens(p, 1) for c in t] for p in (number if isinstance(number, list) else
                                                          re.split(r"\|" if "|" in number else r"[,-]", number))]


def seats(number):
    """A 任 number's chosen positions (0-based) and the number without them: DZYL's "万千百|..." (DDYL's Position is
    put before its number the same way), QuickLine's first list of five "1"/"0" flags; none where it names none."""
    if isinstance(number, list) and len(number) == 2 and len(number[0]) == 5 and all(str(f) in ("0", "1") for f in number[0]):
        return [i for i, f in enumerate(number[0]) if str(f) == "1"], number[1]
    m = re.fullmatch(r"([万千百十个]+)\|(.*)", number, re.S) if isinstance(number, str) else None
    return ([("万千百十个".index(c)) for c in m.group(1)], m.group(2)) if m else ([], number)


K3 = list(product(range(1, 7), repeat=3))


def tests(play, number, g):
    """The notes of a 快3 or PK10 和值 bet part, each a test of a draw, and the draws they are read against, all alike
    likely: 和值 a sum each (of the dice, or of the first two or three places), 通选 one note, 胆拖 the fixed codes
    with each choice of the others, 单式 each entry, 二同号单选 each pair with each other single, 不同号 each choice
    of the picks, the rest each pick (二同号复选 won by exactly two of it). None for another play, or one not
    settled here (和值大小单双, 和值过关)."""
    sums, has = {int(t) for t in tokens(number, 2) if t.isdigit()}, lambda c: lambda x: all(x.count(v) >= c.count(v) for v in c)
    if g[1] == "pk10" and play[-2:] == "和值":
        k = 2 if "二" in play else 3
        return [lambda x, s=s: sum(x[:k]) == s for s in sums], list(permutations(range(1, 11), k))
    if g[1] != "k3":
        return None
    digits, n = [int(t) for t in tokens(number, 1) if t.isdigit()], 2 if play[:3] == "二不同" else 3
    codes, (a, b) = sorted(set(digits)), ([sorted({int(c) for c in h if c.isdigit()}) for h in sides(number)] + [[], []])[:2]
    notes_ = [lambda x, s=s: sum(x) == s for s in sums] if play == "和值和值" else \
        [lambda x: len(set(x)) == 1] if play[:5] == "三同号通选" else \
        [lambda x: len(set(x)) == 3 and max(x) - min(x) == 2] if play[:5] == "三连号通选" else \
        [has(digits[i:i + n]) for i in range(0, len(digits) - n + 1, n)] if play[-2:] == "单式" else \
        ([has(a + list(c)) for c in combinations(b, n - len(a))] if 0 < len(a) < n else []) if play[-2:] == "胆拖" else \
        [has([x, x, y]) for x in a for y in b if x != y] if play == "二同号单选复式" else \
        [lambda x, v=v: x.count(v) == 2 for v in codes] if play[:5] == "二同号复选" else \
        [has([v] * 3) for v in codes] if play[:5] == "三同号单选" else \
        [has([v]) for v in codes] if play[:4] == "单号复选" else \
        [has(list(c)) for c in combinations(codes, n)] if play[-2:] == "标准" else None
    return (notes_, K3) if notes_ is not None else None


def won(play, number, g, n):
    """What a bet part of the play pays against draw n of the lottery g, in stakes of one of its
    notes: each winning note 0.98 / p, p the chance of one note winning (the sites' 1960: a 2-yuan
    note won at one in a thousand pays 1960), a 龙虎 note half that (as its clients read it: mixed()), a
    新龙虎 note its stake back on a tie; 涨跌 (CG's
    "up"/"down", DZYL's 1/0) pays 1.96 on the sign of the price's move (cg_updown's change; at DZYL, the
    end price less the start its prediction_open_logs answer), each pick's stake back on a flat one. A 任 play but
    直选复式 is paid over each choice of its chosen positions (seats()); a 快3 和值 note at 0.98 / p of its own (tests()), cut as the program settles it,
    a PK10 和值 note at the one prize its clients read (0.98 × 100 a 猜前二's, × 1000 a 猜前三's). 0 for a play not
    settled here (和值大小单双, 和值过关, a 任 play whose client sends no positions: CYYL, FDYL, VELTERIX, SUND)."""
    play = play or ""
    if play == "涨跌":
        c = cg_updown(int(g[0]), n)
        change = float(c[0]) if g[1] == "updown" else float(c[1]) - float(cg_updown(int(g[0]), n - 1)[1])
        sign = [("up" in t or t == "1") - ("down" in t or t == "0") for t in tokens(number, 1)]
        return sum(map(abs, sign)) if change == 0 else 1.96 * sum(1 for s in sign if s * change > 0)
    count = GROUPS[g[1]][0]
    d, width = [int(c) for c in draw(g, n)], 1 if g[1] in ("ssc", "k3") else 2
    t = tests(play, number, g)
    if t and g[1] == "pk10":
        return 0.98 * 10 ** (2 if "二" in play else 3) * sum(1 for f in t[0] if f(d))
    if t and play == "和值和值":  # the thousand's prize over the sum's share, as the program settles it
        return sum(int(1960000 / round(1000 * sum(map(f, t[1])) / len(t[1]), 4)) / 2000 for f in t[0] if f(d))
    if t:
        return sum(0.98 * len(t[1]) / sum(map(f, t[1])) for f in t[0] if f(d))
    ints = [int(t) for t in tokens(number, width) if t.isdigit()]
    notes_ = [[int(t) for t in e if t.isdigit()] for e in entries(number, width)]
    odds = lambda key="中奖": 0.98 / chances(play, g)[key]
    if play == "定位胆定位胆":
        return odds() * sum(1 for i, p in enumerate(picks(number, width)[:count]) if d[i] in [int(c) for c in p])
    if play[:3] == "定位胆":
        return odds() * (d[PLACES[play[3:]]] in ints) if play[3:] in PLACES else 0
    if "龙虎" in play:
        a, b = "万千百十个".index(play[-2]), "万千百十个".index(play[-1])
        r = "龙" if d[a] > d[b] else "虎" if d[a] < d[b] else "和"
        hits = [c for t in tokens(number, 1) for c in t if c in "龙虎和"]
        return len(hits) if r == "和" and play[0] == "新" else mixed(play, g, 1)[r] / 2 * hits.count(r)
    if g[1] == "11x5" and play[:2] == "任选":
        k, m = "一二三四五".index(play[4]) + 1, len(set(ints) & set(d))
        notes_won = comb(m, k) if "复式" in play else sum(1 for e in notes_ if len(set(e)) == k and set(e) <= set(d))
        return odds() * notes_won
    if g[1] in ("pk10", "pk6") and play[:1] == "猜":
        k = 1 if play[1:3] == "冠军" else 2 if play[1:3] == "冠亚" else "一二三四五".index(play[2]) + 1
        won_ = d[0] in ints if k == 1 else all(d[i] in [int(c) for c in p] for i, p in enumerate(picks(number, width)[:k])) \
            if "复式" in play else sum(1 for e in notes_ if e == d[:k]) if "单式" in play else 0
        return odds() * won_
    if g[1] == "11x5" and play[2:] == "直选单式":
        k = 3 if play[1] == "三" else 2
        return odds() * sum(1 for e in notes_ if e == d[:k])
    if g[1] != "ssc":
        return 0
    if play[:3] == "不定位":
        a, b = SPANS[play[3:5]]
        return odds() * comb(len(set(ints) & set(d[a:b])), "一二三".index(play[5]) + 1)
    if play[:2] == "趣味":
        m = 1 if "一帆风顺" in play else 2
        return odds() * sum(1 for c in set(ints) if d.count(c) >= m)
    if "大小单双" in play:
        a = SPANS[play[4:6]][0]
        attrs = sides(number)
        ok = lambda t, x: {"大": x > 4, "小": x < 5, "单": x % 2 == 1, "双": x % 2 == 0}.get(t, False)
        return odds() * (sum(ok(t, d[a]) for t in attrs[0]) * sum(ok(t, d[a + 1]) for t in attrs[1]) if len(attrs) == 2 else 0)
    if play[:1] == "任":
        (pos, number), k = seats(number), "二三四".index(play[1]) + 2
        P = [[int(c) for c in p] for p in picks(number, 1)]
        return odds() * sum(1 for s in combinations(range(5), k) if len(P) == 5 and all(d[i] in P[i] for i in s)) \
            if play[2:] == "直选复式" else sum(fixed(play[2:], [d[i] for i in s], number) for s in combinations(sorted(pos), k))
    return fixed(play[2:], d[slice(*SPANS[play[:2]])], number) if play[:2] in SPANS else 0


def chances(play, g):
    """The chance of one note of the play winning, as won() pays it (0.98 of the note's stake over it), by the name of
    each prize the play pays: 中奖, else 龙虎's 龙, 虎 and 和 (a 新龙虎 tie its stake back), 混合组选's 组三 and 组六, a
    和值's each sum; a 快3 or 和值 note's counted over the draws tests() reads it against. {} for a play not settled here."""
    play, F, span = play or "", Fraction, GROUPS[g[1]][2] - GROUPS[g[1]][1] + 1
    if "和值" in play or g[1] == "k3":
        probes = [str(s) for s in range(3, 28)] if "和值" in play else ["1|1,2" if play[:5] == "二同号单选" else "1|2,3"]
        t = [(p, tests(play, p, g)) for p in probes]
        return {p if "和值" in play else "中奖": F(sum(map(x[0][0], x[1])), len(x[1]))
                for p, x in t if x and x[0] and any(map(x[0][0], x[1]))}
    if play[:3] == "定位胆" or play == "猜冠军猜冠军":
        return {"中奖": F(1, span)}
    if g[1] == "11x5" and play[:2] == "任选":
        k = "一二三四五".index(play[4]) + 1
        return {"中奖": F(comb(5, k), comb(11, k))}
    if play[:1] == "猜" or g[1] == "11x5" and "直选" in play:
        return {"中奖": F(1, perm(span, 2 if "冠亚" in play else "一二三四五".index(play[2 if play[0] == "猜" else 1]) + 1))}
    if g[1] != "ssc":
        return {}
    if "龙虎" in play:
        return {"龙": F(9, 20), "虎": F(9, 20), "和": F(49, 50) if play[0] == "新" else F(1, 10)}
    if play[:3] == "不定位":
        n, k = len(range(*SPANS[play[3:5]])), "一二三".index(play[5]) + 1
        return {"中奖": sum((-1) ** j * comb(k, j) * F(10 - j, 10) ** n for j in range(k + 1))}
    if play[:2] == "趣味":
        return {"中奖": 1 - sum(comb(5, i) * F(1, 10) ** i * F(9, 10) ** (5 - i) for i in range(1 if "一帆风顺" in play else 2))}
    if "大小单双" in play:
        return {"中奖": F(1, 4)}
    k = "二三四".index(play[1]) + 2 if play[:1] == "任" else len(range(*SPANS[play[:2]])) if play[:2] in SPANS else 0
    one = lambda s: F(3 if "组三" in s else factorial(k) if "组" in s else 1, 10 ** k)
    return ({"组三": one("组三"), "组六": one("组六")} if "混合" in play else {"中奖": one(play)}) if k else {}


MIXED = ("龙虎", "组选包胆", "混合组选", "和值和值", "和值过关", "三同号通选")


def mixed(play, g, halved=2):
    """The prizes of a play whose clients read them each (AppInfo.GetMixPrizeMethodList's), by name, as a client that
    reads them halved (GDYL, QuickLine, FDYL) is answered: halved times what a 2-yuan note of each is paid, 1.96 over
    its chance, a 龙虎's (but 新龙虎) half that, cut to three decimals as the program settles it (a 快3 和值's, read as
    one prize, the thousand's that the program divides by its sum's share); None for another play."""
    if not any(t in (play or "") for t in MIXED):
        return None
    half = 2 if "龙虎" in play and play[0] != "新" else 1
    return {k: int(Fraction(1960) / p / half) / 1000 * halved
            for k, p in ({"中奖": Fraction(1, 1000)} if play == "和值和值" else chances(play, g)).items()}


def fixed(play, dd, number):
    """What a bet part of a 时时彩 play on fixed positions pays against their codes drawn, dd (play the name after the
    positions: 直选复式, 直选单式, 组三/组六/组选 复式 or 单式, 混合组选, its prizes cut to three decimals as the
    program settles them)."""
    k, ints = len(dd), [int(t) for t in tokens(number, 1) if t.isdigit()]
    notes_ = [[int(t) for t in e if t.isdigit()] for e in entries(number, 1)]
    if play == "直选复式":
        P = [[int(c) for c in p] for p in picks(number, 1)]
        return 0.98 * 10 ** k * (len(P) >= k and all(dd[i] in P[i] for i in range(k)))
    if play == "直选单式":
        return 0.98 * 10 ** k * sum(1 for e in notes_ if e == dd)
    shape = len(set(dd)) == 2 if "组三" in play else len(set(dd)) > 1 if "混合" in play else len(set(dd)) == k
    orders = factorial(k) // prod(factorial(dd.count(c)) for c in set(dd))
    notes_won = sum(1 for e in notes_ if sorted(e) == sorted(dd)) if "单式" in play or "混合" in play else set(dd) <= set(ints)
    return (int(Fraction(1960 * 10 ** k, orders)) / 2000 if "混合" in play else 0.98 * 10 ** k / orders) * notes_won * shape


def count(play, number, g):
    """The notes in a bet part of the play, as a site counts them by the play's rule (notes() for a
    play won() does not settle); a 任 play but 直选复式 counts its notes once for each choice of its positions."""
    play, width = play or "", 1 if g[1] in ("ssc", "k3") else 2
    pos, number = seats(number) if play[:1] == "任" and g[1] == "ssc" else ([], number)
    if pos and play[2:] != "直选复式":
        return count(play[1:], number, g) * comb(len(pos), "二三四".index(play[1]) + 2)
    t = tests(play, number, g)
    if t:
        return len(t[0])
    P, m = [len(set(p)) for p in picks(number, width)], len(set(t for t in tokens(number, width) if t.isdigit()))
    if play == "定位胆定位胆":
        return sum(P)
    if play[:3] == "定位胆" or play[:2] in ("趣味", "猜冠") and play[2] != "亚":
        return m
    if "龙虎" in play:
        return len([c for t in tokens(number, 1) for c in t if c in "龙虎和"])
    if "大小单双" in play:
        return prod(len([c for c in side if c in "大小单双"]) for side in sides(number))
    if "单式" in play or "混合" in play:
        return len([e for e in entries(number, width) if e])
    if play[:2] == "任选" or play[:3] == "不定位":
        return comb(m, "一二三四五".index(play[4 if play[0] == "任" else 5]) + 1)
    if "组三" in play:
        return m * (m - 1)
    if "组六" in play or "组选" in play:
        return comb(m, 3 if "组六" in play else 4 if play.endswith("24") else 5 if play.endswith("120") else 2)
    if play[:1] == "任" and play[2:] == "直选复式":
        return sum(prod(P[i] for i in s) for s in combinations(range(len(P)), "二三四".index(play[1]) + 2))
    if play[:1] == "猜" and "复式" in play:
        return sum(1 for t in product(*[set(p) for p in picks(number, width)]) if len(set(t)) == len(t))
    return prod(P) if play[2:] == "直选复式" else notes(number)


def staked(lines, g):
    """The stake of a bet's parts (play, number, stake of one note), their notes counted by count()."""
    return sum(count(play, number, g) * unit for play, number, unit in lines)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, *a):
        pass

    def send(self, body, status=200, ctype="application/json; charset=utf-8", headers=None):
        data = body if isinstance(body, bytes) else (body if isinstance(body, str) else dumps(body)).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def user(self):
        """The account of the token in Authorization (with or without its scheme) or the cookie."""
        auth = (self.headers.get("Authorization") or self.headers.get("authorization") or "").split(" ")[-1]
        if auth in TOKENS:
            return TOKENS[auth]
        for value in re.findall(r"=(\w+)", self.headers.get("Cookie") or ""):
            if value in TOKENS:
                return TOKENS[value]
        return None

    def do_GET(self):
        self.route("GET", "")

    def do_POST(self):
        n = int(self.headers.get("Content-Length") or 0)
        self.route("POST", self.rfile.read(n).decode("utf-8", "replace") if n else "")

    def route(self, method, body):
        url = urlparse(self.path)
        p = url.path
        self.slot = ""
        seg = p.split("/")
        if len(seg) > 2 and seg[1].lower() in SLOTS:
            self.slot, p = seg[1].lower(), "/" + "/".join(seg[2:])
        q = parse_qs(url.query)
        try:
            js = json.loads(body, strict=False) if body[:1] in "[{" and body else {}
        except ValueError:
            js = {}
        form = {k: v[0] for k, v in parse_qs(body).items()} if body and body[:1] not in "[{" else {}
        for prefix, fn in (VR_ROUTES if self.server.server_port == PORT + 1 else ROUTES):
            m = re.fullmatch(prefix, p)
            if m:
                return fn(self, m, q, js, form, body)
        self.send({"error": "not found"}, 404)


def need_user(fn, status=401):
    """Runs fn with the token's account; else refuses with status, the text saying 请登录."""
    if isinstance(fn, int):
        return lambda f: need_user(f, fn)

    def wrap(h, *a):
        u = h.user()
        if not u:
            return h.send({"code": 401, "msg": "请登录", "success": False, "message": "请重新登录"}, status)
        return fn(h, u, *a)
    return wrap


# ---- vendor services -------------------------------------------------------------------------

def pt_lines(h, m, q, js, form, body):
    line = "http://%s" % h.headers.get("Host", "127.0.0.1:%d" % PORT)
    text = "".join("%s 测试%s\r\n%s/%s\r\n\r\n" % (s, s.upper(), line, s) for s in SLOTS)
    h.send(des_encrypt(text, PT_KEY), ctype="text/plain; charset=utf-8")


def open_code(h, m, q, js, form, body):
    """The shared draw history, the last OPEN_KEPT draws, a page of 100 a call, newest first,
    DES-encrypted as the fetcher reads it."""
    g, page = game(h, m.group(1)), max(1, int(m.group(3)))
    if not g:
        return h.send(des_encrypt("-1", OPEN_KEY), ctype="text/plain")
    kept = history(g, OPEN_KEPT)
    data = [{"issue": i, "code": ",".join(c)} for i, c, _ in kept[page * 100 - 100:page * 100]]
    h.send(des_encrypt(dumps({"current": page, "total": -(-len(kept) // 100), "Data": data}), OPEN_KEY), ctype="text/plain")


OPEN_KEY = "YOUR_DEC"  # the fetcher's key for this service, cut to DES's eight bytes as it cuts it
OPEN_KEPT = 500


ACCOUNT = {}  # per app and user: the shared schemes, plans, counts and keys
FNPH = []  # the ranking: the last record each platform account uploaded


def sharer(app, code):
    """The account a follower names: by its share code ("S" + Base64 of the user id), or by the
    ranking key "AppName|PTID|UserID|LotteryID" of an FNPH record it uploaded (no PTID: any)."""
    if code[:1] == "S":
        try:
            return ACCOUNT.get("%s/%s" % (app, base64.b64decode(code[1:]).decode("utf-8")))
        except ValueError:
            return None
    key = code.split("|")
    for acc in ACCOUNT.values():
        mine = str(acc.get("fnph", "")).split("|")
        if len(key) == 4 and len(mine) == 4 and key[0] == mine[0] and key[1] in ("", mine[1]) and key[2:] == mine[2:]:
            return acc
    return None


def account(h, m, q, js, form, body):
    """The vendor account service: {"ok","msg","data"}. A licence is never granted."""
    act, js = m.group(1).lower(), js if isinstance(js, dict) else {}
    if re.search("licen|activ|regist|auth|trial|expire", act):
        return h.send({"ok": False, "msg": "未授权", "data": None})
    with LOCK:
        app = js.get("app")
        me = ACCOUNT.setdefault("%s/%s" % (app, js.get("user")), {"schemes": {}, "counts": {}, "plans": {}})
        of = ACCOUNT.get("%s/%s" % (app, js.get("of"))) if js.get("of") else me
        data = None
        if act in ("schemecount", "downloadscheme", "followusers") and of is None:
            return h.send({"ok": False, "msg": "共享码不存在，请重新输入！", "data": None})
        if act in ("followcount", "followplan"):
            of = sharer(app, js.get("code") or "")
            if of is None:
                return h.send({"ok": False, "msg": "没有找到跟单的上级，请重新设置！", "data": None})
        if act == "recorduser":
            c = ACCOUNT.setdefault("logins", {})
            c.setdefault(js.get("pt"), {})[js.get("lottery")] = c.get(js.get("pt"), {}).get(js.get("lottery"), 0) + 1
        elif act == "ptlogincounts":
            data = {pt: sum(v.values()) for pt, v in ACCOUNT.get("logins", {}).items()}
        elif act == "lotterylogincounts":
            data = ACCOUNT.get("logins", {}).get(js.get("pt"), {})
        elif act in ("getcjencrypt", "followusers"):
            data = (of or {}).get("cj", "")
        elif act == "updatecjencrypt":
            me["cj"] = ",".join(dict.fromkeys(x for x in (me.get("cj", "") + "," + js.get("value", "")).split(",") if x))
        elif act == "randomnum":
            data = "%06d" % random.randint(0, 999999)
        elif act == "deleteschemes":
            me["schemes"], me["counts"] = {}, {}
        elif act == "uploadscheme":
            me["schemes"].setdefault(js.get("group"), []).append(js)
        elif act == "finishupload":
            me["counts"] = {"schemes": js.get("schemes", 0), "btfn": js.get("btfn", 0)}
        elif act == "schemecount":
            data = {"schemes": of["counts"].get("schemes", 0), "btfn": of["counts"].get("btfn", 0)}
        elif act == "downloadscheme":
            items = of["schemes"].get(js.get("group"), [])
            i = int(js.get("index", 0))
            if i >= len(items):
                return h.send({"ok": False, "msg": "没有这个方案", "data": None})
            data = "<Scheme><Item><FNName>%s</FNName><Value>%s</Value></Item></Scheme>" % (
                escape(str(items[i].get("name"))), escape(str(items[i].get("value"))))
        elif act == "sendplans":
            me["plans"].setdefault(js.get("expect"), []).extend(js.get("plans") or [])
        elif act == "followcount":
            data = len(of["plans"].get(js.get("expect"), []))
        elif act == "followplan":
            plans = of["plans"].get(js.get("expect"), [])
            i = int(js.get("index", 0))
            if i >= len(plans):
                return h.send({"ok": False, "msg": "没有这条投注计划", "data": None})
            data = plans[i]
        elif act == "uploadfnph":
            record = js.get("fnph") or {}
            me["fnph"] = "|".join(str(record.get(k, "")) for k in ("AppName", "PTID", "UserID", "LotteryID"))
            FNPH[:] = [x for x in FNPH if x.get("UserID") != record.get("UserID") or x.get("PTID") != record.get("PTID")] + [record]
        elif act == "fnphlist":
            data = "<FNPH>%s</FNPH>" % "".join("<Item>%s</Item>" % "".join("<%s>%s</%s>" % (k, escape("" if v is None else str(v)), k)
                                                                         for k, v in x.items()) for x in FNPH
                                               if str(js.get("query") or "") in dumps(x))
        elif act == "sharecount":
            me.setdefault("shares", {})[js.get("expect")] = {"count": js.get("count"), "bets": js.get("bets")}
        else:
            return h.send({"ok": False, "msg": "未知的调用 " + act, "data": None})
    h.send({"ok": True, "msg": "", "data": data})


def log_sink(h, m, q, js, form, body):
    with LOCK:
        LOGS.append(js or body)
    h.send({"success": True})


LOGS = []


def image(h, m, q, js, form, body):
    """A blank 1x1 PNG for every picture the program asks for."""
    h.send(base64.b64decode("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="),
           ctype="image/png")


def update(h, m, q, js, form, body):
    """The version on offer; the program updates when it differs from its own."""
    h.send({"version": VERSION, "app": (q.get("app") or [""])[0]})


# ---- CYYL (LotteryPlatform) ------------------------------------------------------------------

# The plays LotteryPlatform's GetPlayMethodID names, of those the program offers and won() settles.
CY_PLAYS = plays({"ssc": "ssc1xdwd 定位胆定位胆 ssc2rixfs 任二直选复式 ssc3rixfs 任三直选复式 sscqw1yffs 趣味一帆风顺 sscqw2bglh 龙虎百个 "
                         "sscqw2bslh 龙虎百十 sscqw2hscs 趣味好事成双 sscqw2qblh 龙虎千百 sscqw2qglh 龙虎千个 sscqw2qslh 龙虎千十 "
                         "sscqw2sglh 龙虎十个 sscqw2wblh 龙虎万百 sscqw2wglh 龙虎万个 sscqw2wqlh 龙虎万千 sscqw2wslh 龙虎万十 "
                         "ssc2x00011ixds 后二直选单式 ssc2x00011ixfs 后二直选复式 ssc2x00011uxds 后二组选单式 ssc2x00011uxfs 后二组选复式 "
                         "ssc2x11000ixds 前二直选单式 ssc2x11000ixfs 前二直选复式 ssc2x11000uxds 前二组选单式 ssc2x11000uxfs 前二组选复式 "
                         "ssc3x00111ixds 后三直选单式 ssc3x00111ixfs 后三直选复式 ssc3x00111u3ds 后三组三单式 ssc3x00111u3fs 后三组三复式 "
                         "ssc3x00111u6ds 后三组六单式 ssc3x00111u6fs 后三组六复式 ssc3x00111uxhh 后三混合组选 ssc3x01110ixds 中三直选单式 "
                         "ssc3x01110ixfs 中三直选复式 ssc3x01110u3ds 中三组三单式 ssc3x01110u3fs 中三组三复式 ssc3x01110u6ds 中三组六单式 "
                         "ssc3x01110u6fs 中三组六复式 ssc3x01110uxhh 中三混合组选 ssc3x11100ixds 前三直选单式 ssc3x11100ixfs 前三直选复式 "
                         "ssc3x11100u3ds 前三组三单式 ssc3x11100u3fs 前三组三复式 ssc3x11100u6ds 前三组六单式 ssc3x11100u6fs 前三组六复式 "
                         "ssc3x11100uxhh 前三混合组选 ssc4x01111ixds 后四直选单式 ssc4x01111ixfs 后四直选复式 ssc4x01111ux24 后四组选24 "
                         "ssc3x001111mbdw 不定位后三一码 ssc3x001112mbdw 不定位后三二码 ssc3x011101mbdw 不定位中三一码 ssc3x011102mbdw "
                         "不定位中三二码 ssc3x111001mbdw 不定位前三一码 ssc3x111002mbdw 不定位前三二码 ssc5x111111mbdw 不定位五星一码 "
                         "ssc5x111112mbdw 不定位五星二码 ssc5x111113mbdw 不定位五星三码",
                  "pk10": "pk10q2ixds 猜前二单式 pk10q2ixfs 猜前二复式 pk10q3ixds 猜前三单式 pk10q3ixfs 猜前三复式 pk10q4ixds 猜前四单式 "
                          "pk10q4ixfs 猜前四复式 pk10q5ixds 猜前五单式 pk10q5ixfs 猜前五复式 pk10q2hz 猜前二和值",
                  "k3": "k33xhz 和值和值 k32btbz 二不同号标准 k32btdt 二不同号胆拖 k33btbz 三不同号标准 k33btdt 三不同号胆拖 k33thbz 三同号单选三同号单选 "
                        "k32thfs 二同号复选二同号复选 k33thtx 三同号通选三同号通选 k33lhtx 三连号通选三连号通选"})

def cy_login(h, m, q, js, form, body):
    tok = login(js.get("username"), js.get("password"))
    h.send({"success": bool(tok), "errorMessage": "" if tok else "用户名或密码错误", "items": {"token": tok or ""}})


@need_user
def cy_info(h, u, m, q, js, form, body):
    h.send({"success": True, "items": {"balanceAmount": balance(u)}})


def cy_config(h, m, q, js, form, body):
    h.send({"success": True, "items": {"maxMode": 1960}})


@need_user
def cy_issue(h, u, m, q, js, form, body):
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    h.send({"success": True, "items": {"openCodes": [{"issueNO": i, "openCode": ",".join(c)} for i, c, _ in
                                                     history(g, 20)], "nextIssue": {"issueNO": next_issue()}}})


@need_user
def cy_order(h, u, m, q, js, form, body):
    orders = js if isinstance(js, list) and js else [{}]
    g = game(h, orders[0].get("lotteryID"))
    err = place(u, sum(float(o.get("betAmount", 0)) for o in orders), g and on_sale(orders[0].get("issueNO")), g,
                [(CY_PLAYS.get(g[1], {}).get(o.get("gameID")), o.get("orgNum", ""), float(o["betAmount"]) / int(o["betCount"]))
                 for o in orders if o.get("betCount")]) if g else "彩种不存在"
    h.send({"success": not err, "errorMessage": err})


# ---- DDYL family (PlanningPlatform, QIYI, XHUI) ----------------------------------------------

# The plays GDYL's, PlanningPlatform's and QIYI's GetPlayMethodID names, of those the program offers and won() settles.
DD_PLAYS = plays({"ssc": "1 五星直选复式 2 五星直选单式 3 后四直选复式 4 后四直选单式 5 前三直选复式 6 前三直选单式 7 中三直选复式 8 中三直选单式 9 后三直选复式 10 后三直选单式 "
                         "11 前二直选复式 12 前二直选单式 13 后二直选复式 14 后二直选单式 15 任四直选复式 17 任三直选复式 19 任二直选复式 21 定位胆定位胆 40 五星组选120 "
                         "46 后四组选24 50 前二组选复式 51 前二组选单式 52 后二组选复式 53 后二组选单式 54 前三组三复式 55 前三组三单式 56 前三组六复式 57 前三组六单式 "
                         "58 中三组三复式 59 中三组三单式 60 中三组六复式 61 中三组六单式 62 后三组三复式 63 后三组三单式 64 后三组六复式 65 后三组六单式 66 前三混合组选 "
                         "67 中三混合组选 68 后三混合组选 101 不定位五星一码 102 不定位五星二码 103 不定位五星三码 104 不定位前四一码 105 不定位前四二码 106 "
                         "不定位后四一码 107 不定位后四二码 108 不定位前三一码 109 不定位前三二码 110 不定位后三一码 111 不定位后三二码 114 大小单双前二大小单双 115 "
                         "大小单双后二大小单双 116 趣味一帆风顺 117 趣味好事成双 147 不定位中三一码 148 不定位中三二码 149 龙虎万千 150 龙虎万百 151 龙虎万十 152 "
                         "龙虎万个 153 龙虎千百 154 龙虎千十 155 龙虎千个 156 龙虎百十 157 龙虎百个 158 龙虎十个 184 龙虎万千 185 龙虎万百 186 龙虎万十 187 "
                         "龙虎万个 188 龙虎千百 189 龙虎千十 190 龙虎千个 191 龙虎百十 192 龙虎百个 193 龙虎十个 268 前四直选复式 269 前四直选单式 306 新龙虎万千 "
                         "307 新龙虎万百 308 新龙虎万十 309 新龙虎万个 310 新龙虎千百 311 新龙虎千十 312 新龙虎千个 313 新龙虎百十 314 新龙虎百个 315 新龙虎十个 "
                         "372 前四组选24 389 前四组选24 16 任四直选单式 18 任三直选单式 20 任二直选单式 124 任三组三复式 125 任三组三单式 126 任三组六复式 "
                         "127 任三组六单式 128 任三混合组选 131 任二组选复式 132 任二组选单式",
                  "11x5": "1002 前三直选单式 1008 前二直选单式 1037 任选复式一中一 1038 任选单式一中一 1039 任选复式二中二 1040 任选单式二中二 1041 任选复式三中三 "
                          "1042 任选单式三中三 1043 任选复式四中四 1044 任选单式四中四 1045 任选复式五中五 1046 任选单式五中五",
                  "pk10": "3001 猜前三复式 3002 猜前三单式 3003 猜前二复式 3004 猜前二单式 3005 猜冠军猜冠军 3007 定位胆定位胆 3009 猜前四复式 3010 猜前四单式 "
                          "3011 猜前五复式 3012 猜前五单式 3023 猜前二和值 3028 猜前三和值"})

def dd_auth(h, m, q, js, form, body):
    h.send("", headers={"Set-Cookie": "ASP.NET_SessionId=standin; path=/"}, ctype="text/html")


def dd_login(h, m, q, js, form, body):
    tok = login(js.get("LoginId"), js.get("Password"))
    if not tok:
        return h.send('{"Message":"账号或密码错误","Result":6}')
    h.send('{"Result":0,"access_token":"%s","token_type":"bearer"}' % tok)


@need_user
def dd_refresh(h, u, m, q, js, form, body):
    h.send('{"Result":0,"access_token":"%s"}' % login(u, USERS[u]["pw"]))


@need_user
def bare_balance(h, u, m, q, js, form, body):
    h.send("%.4f" % balance(u))


def dd_user_game(h, m, q, js, form, body):
    h.send('{"UserReturnPoint":0,"Success":true}')


def dd_game_info(h, m, q, js, form, body):
    h.send({"FloorOdds": 1960, "BetTypeInfos": {}})


def dd_issue(h, m, q, js, form, body):
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    old = [{"SerialNumber": i, "WinningNumber": ",".join(c), "OriginalWinningNumber": ",".join(c), "SequenceNumber": n,
            "Date": i[:8]} for i, c, n in history(g, int(js.get("OldIssueLength", 20)))]
    nxt = next_issue()
    h.send({"DateTimeNow": datetime.now().isoformat(), "CurrentIssue": {"SerialNumber": nxt, "SequenceNumber": 0,
            "Date": nxt[:8], "StartTimeStamp": 0, "CloseTimeStamp": 0}, "OldIssues": old})


def dd_verify(h, m, q, js, form, body):
    h.send('{"uid":"%s"}' % hashlib.md5(str(time.time()).encode()).hexdigest())


def confirm(h, u, js):
    """A DDYL or GDYL bet: its stake, the lottery and issue, and its parts by BetTypeCode, a 任 play's Position
    ("1,3,4") put before its number as seats() reads it."""
    bets_, g = js.get("Bets") or [], game(h, js.get("LotteryGameID"))
    if not g:
        return "彩种不存在"
    pos = lambda b: "".join("万千百十个"[int(p) - 1] for p in re.findall(r"[1-5]", str(b.get("Position") or "")))
    lines = [(DD_PLAYS.get(g[1], {}).get(str(b.get("BetTypeCode"))), pos(b) + "|" + b.get("Number", "") if pos(b) else b.get("Number", ""),
              float(b.get("Unit", 0)) * float(b.get("Multiple", 1))) for b in bets_]
    return place(u, staked(lines, g), on_sale(js.get("SerialNumber")), g, lines)


@need_user
def dd_confirm(h, u, m, q, js, form, body):
    err = confirm(h, u, js)
    h.send('{"Success":true,"ErrorMessageCode":0}' if not err else '{"Success":false,"ErrorMessage":"%s","ErrorMessageCode":1,}' % err)


# ---- GDYL ------------------------------------------------------------------------------------

def gd_token(h, m, q, js, form, body):
    if form.get("grant_type") == "refresh_token":
        u = TOKENS.get(form.get("refresh_token"))
        tok = login(u, USERS[u]["pw"]) if u else None
    else:
        tok = login(form.get("username"), form.get("Password"))
    if not tok:
        return h.send('{"error":"invalid_password","error_description":"密码错误"}', 400)
    h.send('{"access_token":"%s","token_type":"bearer","refresh_token":"%s"}' % (tok, tok))


def gd_award(h, m, q, js, form, body):
    """The floor odds of each category, and each mixed 时时彩 play's prizes by name (GDYL reads them halved)."""
    bet_types = {i: {"Awards": {k: {"Name": k, "Prize": v} for k, v in x.items()}}
                 for i, play in DD_PLAYS["ssc"].items() for x in [mixed(play, ("0", "ssc"))] if x and len(x) > 1}
    h.send({"AwardData": {"lotteryAwardDetail": [{"CategoryID": c, "ReturnPoint": 0, "PrizeDiscount": 0,
            "CategoryFloorOdds": 1960, "BetTypes": bet_types if c == 1 else {}} for c in (1, 2, 4, 5)]}})


def gd_game_info(h, m, q, js, form, body):
    g = game(h, form.get("lotteryGameId"))
    if not g:
        return no_game(h)
    h.send('{"UserReturnPoint":0,"OldIssues":%s,"OddsRestrict":{"SerialNumber":"%s"}}' % (gd_old(g), next_issue()))


def gd_old(g):
    """OldIssues as GDYL lists them: the issue on sale first, without a number, then the draws."""
    return dumps([{"GameSerialNumber": next_issue(), "GameWinningNumber": ""}] +
                 [{"GameSerialNumber": i, "GameWinningNumber": ",".join(c)} for i, c, _ in history(g, 21)])


def vr_entry(h, m, q, js, form, body):
    """The site's VR page: GDYL reads data=<token>, DDYL url=<vr host>/Account..."""
    u = h.user()
    if not u:
        return h.send("<html>请登录</html>", ctype="text/html; charset=utf-8")
    tok = login(u, USERS[u]["pw"])
    vr = "http://127.0.0.1:%d" % (PORT + 1)
    h.send('<iframe src="%s/Account/LoginValidate?version=1.0&id=GD&data=%s"></iframe><a href="/go?url=%s/Account/Login?t=%s">VR</a>'
           % (vr, tok, vr, tok), ctype="text/html; charset=utf-8")


def vr_login(h, m, q, js, form, body):
    """The VR host takes the site's token and keeps its own session cookie."""
    tok = (q.get("data") or q.get("t") or [""])[0]
    if tok not in TOKENS:
        return h.send("<html>请登录</html>", 401, ctype="text/html; charset=utf-8")
    h.send('<html><title>竞速娱乐 VR</title>VR GAMING<input name="__RequestVerificationToken" type="hidden" value="%s" /></html>'
           % hashlib.md5(tok.encode()).hexdigest(), ctype="text/html; charset=utf-8", headers={"Set-Cookie": "sid=%s; Path=/" % tok})


@need_user
def vr_index(h, u, m, q, js, form, body):
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    h.send('<html><input name="__RequestVerificationToken" type="hidden" value="%s" /><script>var d={"OldIssues":%s};</script></html>'
           % (hashlib.md5(u.encode()).hexdigest(), gd_old(g)), ctype="text/html; charset=utf-8")


@need_user
def gd_confirm(h, u, m, q, js, form, body):
    err = confirm(h, u, js)
    h.send('{"ErrorMessageCode":0}' if not err else '{"ErrorMessage":"%s","ErrorMessageCode":1}' % err)


# ---- QuickLine (GraphQL) ---------------------------------------------------------------------

# The plays QuickLinePlatform's GetPlayMethodID names, of those the program offers and won() settles.
QL_PLAYS = plays({"ssc": "1 五星直选复式 2 五星直选单式 4 五星组选120 10 趣味一帆风顺 11 趣味好事成双 14 后四直选复式 15 后四直选单式 17 后四组选24 21 后三直选复式 22 "
                         "后三直选单式 26 后三组三复式 27 后三组三单式 28 后三组六复式 29 后三组六单式 30 后三混合组选 35 前三直选复式 36 前三直选单式 40 前三组三复式 41 "
                         "前三组三单式 42 前三组六复式 43 前三组六单式 44 前三混合组选 49 后二直选复式 50 后二直选单式 53 后二组选复式 54 后二组选单式 57 前二直选复式 58 "
                         "前二直选单式 61 前二组选复式 62 前二组选单式 65 定位胆定位胆 66 不定位后三一码 67 不定位前三一码 68 不定位后三二码 69 不定位前三二码 70 "
                         "不定位后四一码 71 不定位后四二码 72 不定位五星二码 73 不定位五星三码 74 大小单双前二大小单双 75 大小单双后二大小单双 78 任二直选复式 84 任三直选复式 "
                         "93 任四直选复式 99 前四直选复式 100 前四直选单式 102 前四组选24 106 中三直选复式 107 中三直选单式 111 中三组三复式 112 中三组三单式 113 "
                         "中三组六复式 114 中三组六单式 115 中三混合组选 120 龙虎万千 121 龙虎万百 122 龙虎万十 123 龙虎万个 124 龙虎千百 125 龙虎千十 126 "
                         "龙虎千个 127 龙虎百十 128 龙虎百个 129 龙虎十个 153 新龙虎万千 154 新龙虎万百 155 新龙虎万十 156 新龙虎万个 157 新龙虎千百 158 "
                         "新龙虎千十 159 新龙虎千个 160 新龙虎百十 161 新龙虎百个 162 新龙虎十个 169 不定位中三一码 170 不定位中三二码 171 不定位前四一码 172 "
                         "不定位前四二码 175 任二直选复式 181 任三直选复式 190 任四直选复式 79 任二直选单式 81 任二组选复式 82 任二组选单式 85 任三直选单式 87 "
                         "任三组三复式 88 任三组三单式 89 任三组六复式 90 任三组六单式 91 任三混合组选 94 任四直选单式 176 任二直选单式 178 任二组选复式 179 "
                         "任二组选单式 182 任三直选单式 184 任三组三复式 185 任三组三单式 186 任三组六复式 187 任三组六单式 188 任三混合组选 191 任四直选单式",
                  "11x5": "2 前三直选单式 7 前二直选单式 15 任选复式一中一 16 任选复式二中二 17 任选复式三中三 18 任选复式四中四 19 任选复式五中五 23 任选单式一中一 24 "
                          "任选单式二中二 25 任选单式三中三 26 任选单式四中四 27 任选单式五中五",
                  "pk10": "1 猜冠军猜冠军 2 猜前二复式 3 猜前二单式 4 猜前三复式 5 猜前三单式 6 定位胆定位胆 19 猜前四复式 20 猜前四单式 21 猜前五复式 22 猜前五单式",
                  "pk6": "1 猜冠亚复式 2 猜前三复式 3 猜前四复式 4 猜前五复式 5 定位胆定位胆 11 猜冠亚单式 12 猜前三单式 13 猜前四单式 14 猜前五单式",
                  "k3": "1 和值和值 2 三同号通选三同号通选 3 三同号单选三同号单选 4 三不同号标准 5 三不同号胆拖 6 三连号通选三连号通选 7 二同号复选二同号复选 8 "
                        "二同号单选复式 9 二不同号标准 10 二不同号胆拖 11 单号复选单号复选 25 三不同号单式 26 二不同号单式 27 二同号单选单式"})

def graphql(h, m, q, js, form, body):
    if "CaptchaData" in body:
        return h.send({"data": {"CaptchaData": {"captcha_id": "", "captcha_base64_string": "", "need_verify": False}}})
    if "Login" in body and "account" in body:
        acc = re.search(r'account"?\s*:\s*"([^"]*)"', body)
        pw = re.search(r'password"?\s*:\s*"([^"]*)"', body)
        tok = login(acc and acc.group(1), pw and pw.group(1))
        if not tok:
            return h.send(json.dumps({"errors": [{"message": "账号或密码错误", "error_code": 1}]}, separators=(",", ":")))
        return h.send('{"data":{"info":{"user_id":1,"token":"%s"}}}' % tok)
    u = h.user()
    if not u:
        return h.send(json.dumps({"errors": [{"message": "请先登录"}]}, separators=(",", ":")))
    if "url_key" in body:
        return h.send({"data": {"User": {"thirdpart_entrance": cg_url(h, u, "")}}})
    if "user_balance" in body:
        return h.send('{"data":{"User":{"user_balance":%.4f,"dividend_setting":{"user_percent":"1960"}}}}' % balance(u))
    if "getGameBonus" in body or "lottery_game_bonus" in body:
        v = js.get("variables") or {}
        g = game(h, v.get("game_id"))
        play = QL_PLAYS.get(g[1], {}).get(str(v.get("game_type_id"))) if g else None
        # Each prize of the play, a 2-yuan note's: 1.96 over its chance (a mixed play's, read halved, twice what it pays).
        odds = mixed(play, g) or {k: round(float(Fraction(49, 25) / p), 4) for k, p in chances(play, g).items()} if g else {}
        return h.send({"data": {"User": {"lottery_game_bonus_v2": {"user_max_bonus": 1960, "lottery_bonus_list": [
            {"max_bonus": b, "name": k} for k, b in odds.items()]}}}})
    if "GetLotteryCycle" in body or "lottery_cycle_now" in body:
        gid = re.search(r'game_id"?\s*:\s*"?(\d+)', body)
        g = game(h, gid and gid.group(1))
        if not g:
            return h.send(json.dumps({"errors": [{"message": "彩种不存在"}]}, separators=(",", ":")))
        hist, gid = history(g, 21), g[0]
        nxt = int(time.time()) // PERIOD + 1
        return h.send({"data": {"LotteryGame": {"game_id": int(gid), "game_value": gid, "lottery_cycle_now": {
            "now_cycle_id": nxt, "now_cycle_value": issue(nxt), "now_cycle_count_down": PERIOD - int(time.time()) % PERIOD,
            "last_cycle_value": hist[0][0], "last_cycle_game_result": hist[0][1], "future_cycle_list": []},
            "lottery_result_history": [{"cycle_value": i, "game_result": c, "open_time": ""} for i, c, _ in hist]}}})
    if "AddLotteryOrders" in body:
        unit = {"OneYuan": 2.0, "OneJiao": 0.2, "OneFen": 0.02, "OneLi": 0.002, "OneHao": 0.0002}
        orders = (js.get("variables") or {}).get("input") or [{}]
        g, n = game(h, orders[0].get("game_id")), int(orders[0].get("game_cycle_id") or 0)
        stake = [unit.get(o.get("bet_mode"), 2.0) * int(o.get("bet_multiple", 1)) for o in orders]
        lines = [(QL_PLAYS.get(g[1], {}).get(str(o.get("game_type_id"))), json.loads(o["bet_info"]), x) for o, x in zip(orders, stake)] if g else []
        err = place(u, staked(lines, g), n if n > int(time.time()) // PERIOD else None, g, lines) if g else "彩种不存在"
        return h.send('{"data":{"AddLotteryOrders":"\\u6295\\u6ce8\\u6210\\u529f!"}}' if not err else
                      json.dumps({"errors": [{"message": err}]}, separators=(",", ":")))
    h.send(json.dumps({"errors": [{"message": "不支持的查询"}]}, separators=(",", ":")))


# ---- DZYL family (DzylApiClient, XBYL) -------------------------------------------------------

# The plays DzylApiClient's GetPlayMethodID names, of those the program offers and won() settles.
DZ_PLAYS = plays({"ssc": "1000 后三直选复式 1001 后三直选单式 1005 后三组三复式 1006 后三组六复式 1009 后三混合组选 1014 前三直选复式 1015 前三直选单式 1019 "
                         "前三组三复式 1020 前三组六复式 1023 前三混合组选 1028 前二直选复式 1029 前二直选单式 1032 后二直选复式 1033 后二直选单式 1036 前二组选复式 "
                         "1037 前二组选单式 1040 后二组选复式 1041 后二组选单式 1044 定位胆定位胆 1045 大小单双后二大小单双 1047 大小单双前二大小单双 1049 "
                         "任二直选复式 1055 任三直选复式 1064 后四直选复式 1065 后四直选单式 1067 后四组选24 1076 任四直选复式 1077 五星直选复式 1078 五星直选单式 "
                         "1080 五星组选120 1088 趣味一帆风顺 1089 趣味好事成双 1092 中三直选复式 1093 中三直选单式 1097 中三组三复式 1098 中三组六复式 1101 "
                         "中三混合组选 1104 龙虎万千 1105 龙虎万百 1106 龙虎万十 1107 龙虎万个 1108 龙虎千百 1109 龙虎千十 1110 龙虎千个 1111 龙虎百十 "
                         "1112 龙虎百个 1113 龙虎十个 1114 不定位后三一码 1115 不定位后三二码 1116 不定位前三一码 1117 不定位前三二码 1118 不定位中三一码 1119 "
                         "不定位中三二码 1120 不定位前四一码 1121 不定位前四二码 1122 不定位后四一码 1123 不定位后四二码 1124 不定位五星一码 1125 不定位五星二码 1126 "
                         "不定位五星三码 1146 新龙虎万千 1147 新龙虎万百 1148 新龙虎万十 1149 新龙虎万个 1150 新龙虎千百 1151 新龙虎千十 1152 新龙虎千个 1153 "
                         "新龙虎百十 1154 新龙虎百个 1155 新龙虎十个 1050 任二直选单式 1052 任二组选复式 1053 任二组选单式 1056 任三直选单式 1058 任三组三复式 "
                         "1059 任三组三单式 1060 任三组六复式 1061 任三组六单式 1062 任三混合组选 1075 任四直选单式 0 涨跌",
                  "11x5": "3001 前三直选单式 3006 前二直选单式 3011 定位胆定位胆 3014 任选复式一中一 3015 任选复式二中二 3016 任选复式三中三 3017 任选复式四中四 "
                          "3018 任选复式五中五 3022 任选单式一中一 3023 任选单式二中二 3024 任选单式三中三 3025 任选单式四中四 3026 任选单式五中五",
                  "pk10": "4000 猜冠军猜冠军 4001 猜前二复式 4002 猜前二单式 4003 猜前三复式 4004 猜前三单式 4005 猜前四复式 4006 猜前四单式 4007 猜前五复式 "
                          "4008 猜前五单式 4011 定位胆定位胆 4033 猜前二和值 4036 猜前三和值",
                  "k3": "5000 和值和值 5001 二同号单选复式 5002 二同号复选二同号复选 5003 二不同号标准 5004 三同号单选三同号单选 5005 三不同号标准 5006 "
                        "三不同号单式 5007 三连号通选三连号通选 5008 单号复选单号复选"})

def dz_login(h, m, q, js, form, body):
    tok = login(js.get("username"), js.get("password"))
    h.send({"code": 200 if tok else 500, "msg": "success" if tok else "账号或密码错误", "data": tok or ""})


@need_user
def dz_money(h, u, m, q, js, form, body):
    h.send({"code": 200, "data": {"money": balance(u)}} if h.slot == "xbyl" else
           {"code": 200, "data": [{"token_id": int(t), "money": balance(u, c)} for t, c in DZ_TOKENS.items()]})


DZ_TOKENS = {"11": "USDT", "15": "CNY"}


def dz_base(h, m, q, js, form, body):
    h.send({"code": 200, "data": {"tokens": DZ_TOKENS, "system_config": {"systemRatio": "{}"},
                                  "game_special_rules": {}}})


@need_user
def dz_user(h, u, m, q, js, form, body):
    h.send({"code": 200, "data": {"mode": 1960}})


def dz_rules(h, m, q, js, form, body):
    """The mixed 时时彩 plays' prizes as peilv, "|"-separated, each read times the mode (1960) over 2000: a 龙虎's two
    (龙 and 虎 as one, 和), a 混合组选's 组三 and 组六; any other play is read from the mode."""
    rules = [{"id": int(i), "peilv": "|".join("%.4f" % (v / 2 / 0.98) for k, v in x.items() if k != "虎"), "discount": "1|1"}
             for i, play in DZ_PLAYS["ssc"].items() for x in [mixed(play, ("0", "ssc"))] if x and len(x) > 1 and play[0] != "新"]
    h.send({"code": 200, "data": {"1": {"groups": [{"teams": [{"rules": rules}]}]}}})


@need_user(417)
def dz_open_logs(h, u, m, q, js, form, body):
    """The draws; an up/down lottery's (prediction_) as the price at its start and end, the issue on
    sale first with both at 0."""
    g = game(h, js.get("game_id"))
    if not g:
        return no_game(h)
    if m.group(1):
        return h.send({"code": 200, "data": [{"bet_no": next_issue(), "bet_open_number": "", "begin_money": 0, "end_money": 0}] + [
            {"bet_no": i, "bet_open_number": "", "begin_money": cg_updown(int(g[0]), n - 1)[1], "end_money": cg_updown(int(g[0]), n)[1]}
            for i, c, n in history(g, int(js.get("nums", 60)))]})
    h.send({"code": 200, "data": [{"bet_no": i, "bet_open_number": ",".join(c), "begin_money": 0, "end_money": 0}
                                  for i, c, _ in history(g, int(js.get("nums", 60)))]})


def dz_open_time(h, m, q, js, form, body):
    """The issue on sale, and the 涨跌 prize of a note as the client reads it (a 2-yuan note's, 1.96 a yuan)."""
    h.send({"code": 200, "data": {"bet_no": next_issue(), "ratio": "3.92"}})


def dz_price(h, m, q, js, form, body):
    h.send({"code": 200, "data": {"1": 7.2, "11": 7.2, "15": 1}})


@need_user
def dz_bet(h, u, m, q, js, form, body):
    bets_, g = js.get("bet_numbers") or [], game(h, js.get("game_id"))
    err = place(u, sum(float(b.get("money", 0)) for b in bets_), g and on_sale(js.get("bet_no")), g,
                [(DZ_PLAYS.get(g[1], {}).get(str(b.get("rule_id"))), b.get("bet_number", ""), float(b["money"]) / int(b["zhushu"]))
                 for b in bets_ if b.get("zhushu")], "CNY" if h.slot == "xbyl" else DZ_TOKENS.get(str(js.get("token_id") or 11), "CNY")) if g else "彩种不存在"
    h.send({"code": 200 if not err else 500, "msg": "投注成功" if not err else err, "data": None})


# ---- FDYL (REST, cookie session) -------------------------------------------------------------

# The plays FdylBettingPlatform's GetPlayMethodID names, of those the program offers and won() settles.
FD_PLAYS = plays({"ssc": "1 五星直选复式 2 五星直选单式 10 趣味一帆风顺 11 趣味好事成双 14 后四直选复式 15 后四直选单式 17 后四组选24 21 后三直选复式 22 后三直选单式 26 "
                         "后三组三复式 27 后三组三单式 28 后三组六复式 29 后三组六单式 30 后三混合组选 35 中三直选复式 36 中三直选单式 40 中三组三复式 41 中三组三单式 42 "
                         "中三组六复式 43 中三组六单式 44 中三混合组选 49 前三直选复式 50 前三直选单式 54 前三组三复式 55 前三组三单式 56 前三组六复式 57 前三组六单式 58 "
                         "前三混合组选 63 后二直选复式 64 后二直选单式 67 后二组选复式 68 后二组选单式 71 前二直选复式 72 前二直选单式 75 前二组选复式 76 前二组选单式 79 "
                         "定位胆定位胆 80 不定位后三一码 81 不定位前三一码 82 不定位后三二码 83 不定位前三二码 84 不定位后四一码 85 不定位后四二码 86 不定位五星二码 87 "
                         "不定位五星三码 88 大小单双前二大小单双 89 大小单双后二大小单双 92 任二直选复式 98 任三直选复式 107 任四直选复式 119 龙虎十个 120 前四直选复式 121 "
                         "前四直选单式 123 前四组选24 51002 不定位前四一码 51003 不定位前四二码 51004 不定位中三一码 51005 不定位中三二码",
                  "11x5": "202 前三直选单式 207 前二直选单式 215 任选复式一中一 216 任选复式二中二 217 任选复式三中三 218 任选复式四中四 219 任选复式五中五 223 "
                          "任选单式一中一 224 任选单式二中二 225 任选单式三中三 226 任选单式四中四 227 任选单式五中五",
                  "pk10": "601 定位胆定位胆 602 猜冠军猜冠军 603 猜前二复式 604 猜前二单式 605 猜前三复式 606 猜前三单式 607 猜前四复式 608 猜前四单式 609 "
                          "猜前五复式 610 猜前五单式"})

def fd_guest(h, m, q, js, form, body):
    h.send({"isEnableLoginGoogleTOTPValidation": False})


def fd_login(h, m, q, js, form, body):
    tok = login(js.get("username"), js.get("password"))
    if not tok:
        return h.send({"type": "AuthenticationError", "message": "用户名或密码错误"}, 401)
    host = h.headers.get("Host", "127.0.0.1").split(":")[0]
    h.send({"loginAt": int(time.time()), "commissions": [{"value": "0"}]},
           headers={"Set-Cookie": "sid=%s; Domain=%s; Path=/" % (tok, host)})


def fd_platform(h, m, q, js, form, body):
    h.send({"bonus": {"max": 1960}})


@need_user
def fd_wallets(h, u, m, q, js, form, body):
    h.send([{"code": "100", "balance": balance(u)}])


def fd_me(h, m, q, js, form, body):
    h.send({"commissions": [{"value": "0"}]})


def fd_plays(h, m, q, js, form, body):
    """Each play's prizes, its chance as the client reads it: the platform's bonus over 1000, times denominator over numerator
    (a mixed play's halved: its prizes as mixed() answers them)."""
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    odds = lambda play: {k: Fraction(49, 25) / Fraction(str(v)) for k, v in (mixed(play, g) or {}).items()} or chances(play, g)
    h.send([{"id": i, "awards": {k: {"deltaBonus": "0", "numerator": str(p.numerator), "denominator": str(p.denominator)}
                                 for k, p in odds(play).items()}} for i, play in FD_PLAYS.get(g[1], {}).items()])


def fd_drawings(h, m, q, js, form, body):
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    hist = history(g, 20)
    h.send([{"issue": i, "opencode": ",".join(c), "next": {"issue": issue(n + 1)}} for i, c, n in hist])


@need_user
def fd_bet(h, u, m, q, js, form, body):
    data, g = js.get("data") or [], game(h, m.group(1))
    stake = [float(d.get("amountPerBet", 0)) * float(d.get("multiple", 1)) for d in data]
    # Its one 龙虎 play names the two places in weizhi ("万,千").
    play = lambda d: FD_PLAYS.get(g[1], {}).get(d.get("playId")) or ""
    lines = [("龙虎" + d["weizhi"].replace(",", "") if "龙虎" in play(d) and d.get("weizhi") else play(d) or None, d.get("betcontent", ""), x)
             for d, x in zip(data, stake)] if g else []
    err = place(u, staked(lines, g), on_sale(m.group(2)), g, lines) if g else "彩种不存在"
    h.send({"type": "", "code": "", "message": "投注成功", "print": {"id": str(int(time.time() * 1000))}} if not err else
           {"type": "RequestValidationError", "code": "", "message": err, "print": {"id": ""}})


# ---- VELTERIX (V6) ---------------------------------------------------------------------------

# The plays VELTERIX's GetPlayMethodID names, of those the program offers and won() settles.
V6_PLAYS = plays({"ssc": "1 前三直选复式 2 前三直选单式 6 前三组三复式 7 前三组六复式 10 前三混合组选 13 定位胆定位胆 14 中三直选复式 15 中三直选单式 19 中三组三复式 20 "
                         "中三组六复式 23 中三混合组选 26 后三直选复式 27 后三直选单式 31 后三组三复式 32 后三组六复式 35 后三混合组选 38 前二直选复式 39 前二直选单式 42 "
                         "前二组选复式 43 前二组选单式 46 后二直选复式 47 后二直选单式 50 后二组选复式 51 后二组选单式 54 龙虎万千 55 龙虎万百 56 龙虎万十 57 龙虎万个 "
                         "58 龙虎千百 59 龙虎千十 60 龙虎千个 61 龙虎百十 62 龙虎百个 63 龙虎十个 64 新龙虎万千 65 新龙虎万百 66 新龙虎万十 67 新龙虎万个 68 "
                         "新龙虎千百 69 新龙虎千十 70 新龙虎千个 71 新龙虎百十 72 新龙虎百个 73 新龙虎十个 74 任二直选复式 80 任三直选复式 113 不定位前三一码 114 "
                         "不定位前三二码 115 不定位中三一码 116 不定位中三二码 117 不定位后三一码 118 不定位后三二码"})

def v6_login(h, m, q, js, form, body):
    tok = login(js.get("username"), js.get("password")) if "refresh_token" not in js else \
        (lambda u: login(u, USERS[u]["pw"]) if u else None)(TOKENS.get(js.get("refresh_token")))
    h.send({"code": "" if tok else "401", "message": "" if tok else "账号或密码错误", "success": bool(tok),
            "data": {"token_type": "Bearer", "token": tok or "", "refresh_token": tok or ""}})


@need_user
def v6_info(h, u, m, q, js, form, body):
    h.send({"account": {"balance": balance(u, "USDT"), "balance_trx": balance(u, "TRX"), "balance_cny": balance(u)}})


V6_CURRENCIES = {"0": "USDT", "1": "TRX", "3": "CNY"}


def v6_new_lott(h, m, q, js, form, body):
    h.send({"data": [{"id": str(i), "pump_rate": 0.02} for i in range(1, 10)]})


def v6_rules(h, m, q, js, form, body):
    h.send({"data": []})


def v6_lid(sfx):
    """The stand-in lottery of a VELTERIX log suffix: 1 for the 分分彩 (no suffix), else the suffix."""
    return (str(int(sfx) % 100 if sfx else 1), "ssc")


@need_user(417)
def v6_logs(h, u, m, q, js, form, body):
    h.send({"data": [{"id": n, "periods": i, "last5_num": "".join(c)} for i, c, n in history(v6_lid(m.group(1)), 20)]})


@need_user
def v6_bet(h, u, m, q, js, form, body):
    """A bet on the issue on sale, in the currency it names."""
    bets_, g = js.get("bet_contents") or [], game(h, js.get("game_id"))
    err = place(u, sum(float(b.get("bet_amount", 0)) for b in bets_), int(time.time()) // PERIOD + 1, g,
                [(V6_PLAYS.get(g[1], {}).get(str(b.get("rule_id"))), b.get("bet_content", ""), float(b["bet_amount"]) / int(b["bets_nums"]))
                 for b in bets_ if b.get("bets_nums")], V6_CURRENCIES.get(str(js.get("currency")), "USDT")) if g else "彩种不存在"
    h.send({"message": "下注成功" if not err else err, "success": not err})


# ---- SUND ------------------------------------------------------------------------------------

def sd_login(h, m, q, js, form, body):
    d = js.get("data") or {}
    tok = login(d.get("n"), d.get("p"))
    h.send('{"code":0,"data":{"t":"%s","r":"1960"}}' % tok if tok else {"code": 1, "msg": "用户名或密码错误"})


def sd_history(h, m, q, js, form, body):
    if not h.user():
        return h.send({"code": 401, "msg": "请重新登录"})
    g = game(h, js.get("data"))
    if not g:
        return h.send({"code": 4, "msg": "彩种不存在"})
    rows = ['{"n":"%s","o":"%s"}' % (i, ",".join(c)) for i, c, _ in history(g, 20)]
    h.send('{"code":0,"data":[' + ",".join(rows) + "]}")


def sd_bet(h, m, q, js, form, body):
    u, d = h.user(), js.get("data") or {}
    if not u:
        return h.send({"code": 401, "msg": "请重新登录"})
    if not d.get("n"):
        return h.send({"code": 3, "msg": "期号错误"})
    g, stake = game(h, d.get("i")), [float(b.get("m", 1)) * float(b.get("u", 2)) for b in d.get("b") or []]
    lines = [(b.get("p"), b.get("c", ""), x) for b, x in zip(d.get("b") or [], stake)]
    err = place(u, staked(lines, g), on_sale(d["n"]), g, lines) if g else "彩种不存在"
    if err:
        return h.send({"code": 2, "msg": err})
    h.send({"code": 0, "data": {"b": balance(u)}})


# ---- TMYL / LLYL -----------------------------------------------------------------------------

TM_PLAYS = {"定位胆定位胆": "19.6", "五星直选复式": "196000", "前三直选复式": "1960", "中三直选复式": "1960",
            "后三直选复式": "1960", "前二直选复式": "196", "后二直选复式": "196", "龙虎万千": "2.1778:2.1778:9.8"}


def tm_login(h, m, q, js, form, body):
    tok = login(js.get("username"), js.get("password"))
    h.send({"success": bool(tok), "value": tok or "用户名或密码错误"})


@need_user(417)
def tm_rebate(h, u, m, q, js, form, body):
    h.send({"success": True, "value": [{"rebateValue": "0"}]})


@need_user(417)
def tm_balance(h, u, m, q, js, form, body):
    h.send({"success": True, "value": {"sumBalance": balance(u)}})


def tm_bonus(h, m, q, js, form, body):
    menus = [{"playCode": k, "playMenuInfos": [{"playInfoId": "%s-%d" % (m.group(1), n), "bonus": b} for b in v.split(":")]}
             for n, (k, v) in enumerate(TM_PLAYS.items())]
    h.send({"playMenuGroups": [{"playSubGroups": [{"playMenus": menus}]}]})


@need_user(417)
def tm_history(h, u, m, q, js, form, body):
    g = game(h, m.group(1))
    if not g:
        return no_game(h)
    h.send({"content": [{"gameCode": m.group(1), "numero": i, "winningTime": "", "winNo": ",".join(c)}
                        for i, c, _ in history(g, 20)]})


@need_user(417)
def tm_bet(h, u, m, q, js, form, body):
    """A bet; its playId names the play of TM_PLAYS at its index, as tm_bonus lists them."""
    bets_, g = js.get("bets") or [], game(h, js.get("gameCode"))
    stake = [float(b.get("unitMoney", 2)) * float(b.get("multiple", 1)) for b in bets_]
    err = place(u, sum(float(b.get("stakes", 1)) * x for b, x in zip(bets_, stake)), g and on_sale(js.get("numero")), g,
                [(next((k for i, k in enumerate(TM_PLAYS) if str(b.get("playId")).endswith("-%d" % i)), None), b.get("betNo", ""), x)
                 for b, x in zip(bets_, stake)]) if g else "彩种不存在"
    h.send({"success": not err, "value": "投注成功" if not err else err})


# ---- CG games (涨跌), entered from a site's CreateOrLogin, on this host's root ---------------

def cg_entry(h, m, q, js, form, body):
    """The site hands its session to the CG host: DDYL reads LoginUrl, GDYL url."""
    u = h.user()
    if not u:
        return h.send({"Success": False, "state": False, "ErrorMessage": "请登录"})
    url = cg_url(h, u, "")
    h.send({"Success": True, "LoginUrl": url, "state": True, "url": url})


def cg_url(h, u, game):
    """The CG host's entry for the account: a fresh token, and the game for FDYL's landing."""
    return "http://%s/tokenLogin/%s%s" % (h.headers.get("Host"), login(u, USERS[u]["pw"]), game)


@need_user
def fd_landing(h, u, m, q, js, form, body):
    h.send({"url": cg_url(h, u, "?game_id=" + m.group(1))})


def cg_updown(lid, n):
    """The draw of an up/down lottery, [change, price]: the price moves by the sum of the
    stand-in's code of that draw less its mean, so a change above 0 is 涨, below 跌, 0 平."""
    change = (sum(int(x) for x in draw((lid % 100, "ssc"), n)) - 22) / 10.0
    return ["%.2f" % change, "%.2f" % (30000 + change * (n % 97))]


def cg_graphql(h, m, q, js, form, body):
    batch = isinstance(js, list)
    out = [cg_one(h, o) for o in (js if batch else [js])]
    h.send(out if batch else out[0])


def cg_one(h, o):
    op, v = o.get("operationName"), o.get("variables") or {}
    if op == "login":
        tok = (v.get("input") or {}).get("token")
        return {"data": {"login": {"token": tok, "player": {"account": TOKENS[tok], "id": 1}}}} if tok in TOKENS else \
            {"errors": [{"message": "请登录"}], "data": None}
    u = h.user()
    if not u:
        return {"errors": [{"message": "请登录"}], "data": None}
    if op is None and "heartBeat" in str(o.get("query")):
        return {"data": {"heartBeat": {"success": True}}}
    lid = str((v.get("input") or v).get("lottery_id"))
    lid, now = int(lid) if lid.isdigit() and 0 < int(lid) < 100 else 0, int(time.time()) // PERIOD
    if op in ("lotteryDrawResultHistory", "lottery_cycle_query") and not lid:
        return {"errors": [{"message": "彩种不存在"}], "data": None}
    if op == "lotteryGamePlayOdds":
        return {"data": {"lottery_detail": {"lottery_game_play_odds": [{"name": "上涨", "odds": 1.96}, {"name": "下跌", "odds": 1.96}]}}}
    if op == "getLotteries":
        return {"data": {"lotteries": [{"id": str(i), "tables": [{"table_id": i, "updated_at": "2024-01-01T00:00:00Z"}]}
                                       for i in range(1, 100)]}}
    if op == "lotteryDrawResultHistory":
        return {"data": {"lottery_detail": {"draw_result_history": [
            {"cycle_id": str(n), "cycle_issue": issue(n), "draw_result": cg_updown(lid, n)} for n in range(now, now - 30, -1)]}}}
    if op == "lottery_cycle_query":
        return {"data": {"lottery_detail": {"now_cycle": {"cycle_id": str(now + 1), "cycle_issue": issue(now + 1)}}}}
    if op == "addLotteryOrders":
        orders = (v.get("input") or {}).get("orders") or [{}]
        err = place(u, sum(float(x.get("single_bet_amount", 0)) * len(tokens(x.get("bet_info", ""), 1)) for x in orders), on_sale(orders[0].get("cycle_issue")), (str(lid), "updown"),
                    [("涨跌", x.get("bet_info", ""), float(x.get("single_bet_amount", 0))) for x in orders])
        return {"data": {"addLotteryOrders": {"success": True}}} if not err else {"errors": [{"message": err}], "data": None}
    return {"errors": [{"message": "不支持的操作 %s" % op}], "data": None}


# ---- VELTERIX draw push (RFC 6455, text frames from the server only) ------------------------

def ws_frame(conn, op, data):
    head = bytes([0x80 | op, len(data)]) if len(data) < 126 else bytes([0x80 | op, 126]) + len(data).to_bytes(2, "big")
    with LOCK:
        conn.sendall(head + data)


def ws_push(conn):
    """Each period, the draw just made and the issue on sale of the three hash lotteries."""
    try:
        while True:
            for kind, lid in (("lottery1_wsds", 1), ("lottery3_wsds", 3), ("lottery5_wsds", 5)):
                i, c, n = history((str(lid), "ssc"), 1)[0]
                ws_frame(conn, 1, dumps({"message": {"type": kind, "next_periods": issue(n + 1), "periods": i,
                                                     "last5_num": "".join(c)}}).encode())
            time.sleep(PERIOD - time.time() % PERIOD + 0.1)
    except OSError:
        pass


def ws_serve(conn):
    """The handshake, then the pushes; a ping gets its pong and a close its close."""
    try:
        req = conn.recv(4096).decode("latin-1")
        key = re.search(r"Sec-WebSocket-Key:\s*(\S+)", req, re.I).group(1)
        acc = base64.b64encode(hashlib.sha1((key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11").encode()).digest()).decode()
        conn.sendall(("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                      "Sec-WebSocket-Accept: %s\r\n\r\n" % acc).encode())
        threading.Thread(target=ws_push, args=(conn,), daemon=True).start()
        rf = conn.makefile("rb")
        while True:
            b0, b1 = rf.read(2)
            n = b1 & 0x7F
            n = int.from_bytes(rf.read(2 if n == 126 else 8), "big") if n >= 126 else n
            mask = rf.read(4) if b1 & 0x80 else b"\0\0\0\0"
            data = bytes(x ^ mask[i % 4] for i, x in enumerate(rf.read(n)))
            if b0 & 0x0F == 9:
                ws_frame(conn, 10, data)
            elif b0 & 0x0F == 8:
                ws_frame(conn, 8, data[:2])
                break
    except (OSError, AttributeError, ValueError):
        pass
    conn.close()


def ws_listen():
    sock = socket.socket()
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind(("127.0.0.1", PORT + 2))
    sock.listen(8)
    while True:
        threading.Thread(target=ws_serve, args=(sock.accept()[0],), daemon=True).start()


ROUTES = [
    (r"/PTLine\.txt", pt_lines), (r"/api/opencode/(\w+)/(\d+)/(\d+)", open_code), 
    (r"/log.*", log_sink), (r"/update.*", update),
    (r"/web/login", cy_login), (r"/web/member/info", cy_info), (r"/web/cty/group/config/(\w+)", cy_config),
    (r"/web/cty/issue/(\w+)", cy_issue), (r"/web/limit_order", cy_order),
    (r"/auth", dd_auth), (r"/api/Token/Login", dd_login), (r"/api/Token/Refresh", dd_refresh),
    (r"/api/Wallet/GetWalletAmount", bare_balance), (r"/api/Bet/UserGameInfo/\w+", dd_user_game),
    (r"/api/Bet/GameInfo/\w+", dd_game_info), (r"/api/Bet/IssueInfo/(\w+)", dd_issue),
    (r"/api/Bet/GetBetVerification", dd_verify), (r"/api/Bet/Confirm", dd_confirm),
    (r"/Token", gd_token), (r"/Home/GetWalletAmount", bare_balance), (r"/AwardDetail/GetAllAwardData", gd_award),
    (r"/Bet/GameInfo", gd_game_info), (r"/Bet/Confirm", gd_confirm),
    (r"/APIV2/GraphQL", graphql),
    (r"/public/login", dz_login), (r"/user/money", dz_money), (r"/app/base", dz_base), (r"/user/info", dz_user),
    (r"/game/rules", dz_rules), (r"/game/(prediction_)?open_logs", dz_open_logs), (r"/game/open_time", dz_open_time),
    (r"/app/tokens_price", dz_price), (r"/bet/add", dz_bet),
    (r"/api/v1/guests/.*", fd_guest), (r"/api/v1/login", fd_login), (r"/api/v1/platform", fd_platform),
    (r"/api/v1/wallets", fd_wallets), (r"/api/v1/users/id=me", fd_me), (r"/api/v1/lotteries/id=(\w+)/plays", fd_plays),
    (r"/api/v1/lotteries/ids?=(\w+)/drawings", fd_drawings),
    (r"/api/v1/lotteries/id=(\w+)/drawings/issue=([\w-]+)/bettings", fd_bet),
    (r"/api/v1/3rd-platforms/id=\w+/3rd-games/code=(\w+)/landing", fd_landing),
    (r"/auth/login", v6_login), (r"/auth/refresh/token", v6_login), (r"/api/users/i/info", v6_info),
    (r"/api/games/new_lott", v6_new_lott), (r"/api/games/rules", v6_rules), (r"/api/lottery_log(\d*)s", v6_logs),
    (r"/api/web_bets/lott", v6_bet),
    (r"/api/user/login", sd_login), (r"/api/lottery/history", sd_history), (r"/api/lottery/bet", lambda h, *a: (tm_bet if h.slot in ("tmyl", "llyl") else sd_bet)(h, *a)),
    (r"/api/auth/login", tm_login), (r"/api/user/rebate", tm_rebate), (r"/api/user/balance", tm_balance),
    (r"/api/lottery/(\w+)/bonus", tm_bonus), (r"/api/lottery/(\w+)/history", tm_history), (r"/Home/VR", vr_entry),
    (r"/(?:api/)?ExternalGame/CreateOrLogin", cg_entry), (r"/graphql", cg_graphql),
    (r"/api/([a-z]+)", account), (r"/Image/.*", image),
]
VR_ROUTES = [
    (r"/Account/LoginValidate", vr_login), (r"/Account/Login", vr_login), (r"/Bet/Index/(\w+)", vr_index),
    (r"/Bet/Confirm", gd_confirm), (r"/v/api/Bet/GameInfo/?(\w*)", dd_issue), (r"/v/api/Bet/Confirm", dd_confirm),
]

if __name__ == "__main__":
    for port in (PORT + 1, PORT):
        server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
        threading.Thread(target=server.serve_forever, daemon=True).start()
    threading.Thread(target=ws_listen, daemon=True).start()
    print("stand-in listening on http://127.0.0.1:%d" % PORT, flush=True)
    threading.Event().wait()
