/* Hatch engine shared by the stand-ins for LORDERIAHatching.dll and ETLTTF.dll: boundary paths in,
 * hatch lines and offset contours out, as a stream of (op, dx, dy) records relative to the origin
 * (40 = move, 41 = draw). The boundaries are filled even-odd; the union and the polygon offsets are
 * handed on to Clipper (Debian's libpolyclipping). */
#ifndef HATCHCORE_H
#define HATCHCORE_H
#include <clipper.hpp>
#include <vector>
#include <cmath>
#include <cstdlib>
#include <algorithm>

namespace hatch {

struct Pt { double x, y; };
typedef std::vector<Pt> Path;
struct Boundary { Path pts; bool closed; };

enum { LINE, OFFSET_FILL, OFFSET_INOUT, HELIX };
/* Line styles: uni-directional, double fill (a second pass at 90 degrees), serpentine,
 * serpentine connected, two and three passes. */
enum { UNI, DOUBLE_FILL, SERPENTINE, SERPENTINE_CONNECTED, TWICE, THRICE };

struct Pattern {
    int kind;
    float borderGap; int borderOutward; float lineGap; float angle; float baseX, baseY;
    int lineStyle; int withOffset;
    float gap; int inwardToOut;          /* offset fill and helix */
    float inGap; int inCount; float outGap; int outCount;
    int corner;                          /* 0 sharp, 1 smooth with lines, 2 smooth with arcs */
};

/* Absolute pen path; op 40 moves, 41 draws. */
struct Stream {
    std::vector<int> ops; std::vector<Pt> pts;
    void move(Pt p) { ops.push_back(40); pts.push_back(p); }
    void draw(Pt p) { ops.push_back(41); pts.push_back(p); }
    void path(const Path& p, bool closed) {
        if (p.size() < 2) return;
        move(p[0]);
        for (size_t i = 1; i < p.size(); i++) draw(p[i]);
        if (closed) draw(p[0]);
    }
    void append(const Stream& s) {
        ops.insert(ops.end(), s.ops.begin(), s.ops.end());
        pts.insert(pts.end(), s.pts.begin(), s.pts.end());
    }
    /* Relative records in floats, unscaled. */
    float* floats(int* length) const {
        float* d = (float*)malloc(sizeof(float) * (3 * ops.size() + 1));
        Pt prev = {0, 0};
        for (size_t i = 0; i < ops.size(); i++) {
            d[3 * i] = (float)ops[i];
            d[3 * i + 1] = (float)(pts[i].x - prev.x);
            d[3 * i + 2] = (float)(pts[i].y - prev.y);
            prev = pts[i];
        }
        *length = (int)(3 * ops.size());
        return d;
    }
    /* Relative records in ints of 1/scale units, rounded on the absolute positions so that no
     * error adds up along the stream. */
    int* ints(int* length, double scale) const {
        int* d = (int*)malloc(sizeof(int) * (3 * ops.size() + 1));
        long long px = 0, py = 0;
        for (size_t i = 0; i < ops.size(); i++) {
            long long x = llround(pts[i].x * scale), y = llround(pts[i].y * scale);
            d[3 * i] = ops[i];
            d[3 * i + 1] = (int)(x - px);
            d[3 * i + 2] = (int)(y - py);
            px = x; py = y;
        }
        *length = (int)(3 * ops.size());
        return d;
    }
};

/* Flattens an elliptical arc: centre, major-axis end (relative), minor/major ratio, start and
 * sweep in radians. */
inline Path ellipse(double cx, double cy, double mx, double my, double ratio, double start, double sweep)
{
    Path p;
    int n = std::max(8, (int)std::ceil(std::fabs(sweep) / (2 * M_PI) * 128));
    for (int i = 0; i <= n; i++) {
        double t = start + sweep * i / n, c = std::cos(t), s = std::sin(t);
        Pt q = { cx + c * mx - s * ratio * my, cy + c * my + s * ratio * mx };
        p.push_back(q);
    }
    return p;
}

static inline double dist(Pt a, Pt b) { return std::hypot(a.x - b.x, a.y - b.y); }

class Engine {
public:
    std::vector<Boundary> boundaries;
    std::vector<Pattern> patterns;

    void clear() { boundaries.clear(); patterns.clear(); }

    /* Runs every pattern in turn. offsets receives the contours that the line patterns draw
     * "with offset"; where it is null they join the hatch stream. */
    void run(Stream& hatchOut, Stream* offsets)
    {
        std::vector<Path> loops = closedLoops();
        if (loops.empty()) return;
        setScale(loops);
        ClipperLib::Paths region = unite(loops);
        for (size_t i = 0; i < patterns.size(); i++) {
            const Pattern& p = patterns[i];
            if (p.kind == LINE) lines(region, p, hatchOut, offsets ? *offsets : hatchOut);
            else rings(region, p, hatchOut);
        }
    }

private:
    double scale = 1;

    /* Closed paths stay as they are; open ones are chained end to end, and each chain is closed. */
    std::vector<Path> closedLoops()
    {
        std::vector<Path> loops, open;
        double size = 0;
        for (size_t i = 0; i < boundaries.size(); i++)
            for (size_t j = 0; j < boundaries[i].pts.size(); j++)
                size = std::max(size, std::max(std::fabs(boundaries[i].pts[j].x), std::fabs(boundaries[i].pts[j].y)));
        double tol = std::max(size * 1e-6, 1e-9) * 1000;
        for (size_t i = 0; i < boundaries.size(); i++) {
            const Boundary& b = boundaries[i];
            if (b.pts.size() < 2) continue;
            bool closed = b.closed || dist(b.pts.front(), b.pts.back()) <= tol;
            (closed ? loops : open).push_back(b.pts);
        }
        std::vector<bool> used(open.size(), false);
        for (size_t i = 0; i < open.size(); i++) {
            if (used[i]) continue;
            used[i] = true;
            Path chain = open[i];
            bool grown = true;
            while (grown && dist(chain.front(), chain.back()) > tol) {
                grown = false;
                for (size_t j = 0; j < open.size(); j++) {
                    if (used[j]) continue;
                    Path q = open[j];
                    if (dist(chain.back(), q.back()) <= tol) std::reverse(q.begin(), q.end());
                    if (dist(chain.back(), q.front()) <= tol) {
                        chain.insert(chain.end(), q.begin() + 1, q.end());
                    } else {
                        if (dist(chain.front(), q.front()) <= tol) std::reverse(q.begin(), q.end());
                        if (dist(chain.front(), q.back()) > tol) continue;
                        chain.insert(chain.begin(), q.begin(), q.end() - 1);
                    }
                    used[j] = grown = true;
                }
            }
            loops.push_back(chain);
        }
        return loops;
    }

    void setScale(const std::vector<Path>& loops)
    {
        double m = 0;
        for (size_t i = 0; i < loops.size(); i++)
            for (size_t j = 0; j < loops[i].size(); j++)
                m = std::max(m, std::max(std::fabs(loops[i][j].x), std::fabs(loops[i][j].y)));
        scale = m > 0 ? 1e9 / m : 1;
    }

    ClipperLib::IntPoint toInt(Pt p) const { return ClipperLib::IntPoint((ClipperLib::cInt)llround(p.x * scale), (ClipperLib::cInt)llround(p.y * scale)); }
    Pt toPt(const ClipperLib::IntPoint& p) const { Pt q = { p.X / scale, p.Y / scale }; return q; }
    Path toPath(const ClipperLib::Path& p) const { Path r; for (size_t i = 0; i < p.size(); i++) r.push_back(toPt(p[i])); return r; }

    ClipperLib::Paths unite(const std::vector<Path>& loops)
    {
        ClipperLib::Paths in(loops.size()), out;
        for (size_t i = 0; i < loops.size(); i++)
            for (size_t j = 0; j < loops[i].size(); j++) in[i].push_back(toInt(loops[i][j]));
        ClipperLib::Clipper c;
        c.AddPaths(in, ClipperLib::ptSubject, true);
        c.Execute(ClipperLib::ctUnion, out, ClipperLib::pftEvenOdd, ClipperLib::pftEvenOdd);
        return out;
    }

    ClipperLib::Paths offset(const ClipperLib::Paths& region, double delta, int corner) const
    {
        ClipperLib::Paths out;
        if (delta == 0) return region;
        ClipperLib::JoinType jt = corner == 2 ? ClipperLib::jtRound : corner == 1 ? ClipperLib::jtSquare : ClipperLib::jtMiter;
        ClipperLib::ClipperOffset co(2.0, std::max(1.0, std::fabs(delta) * scale * 0.01));
        co.AddPaths(region, jt, ClipperLib::etClosedPolygon);
        co.Execute(out, delta * scale);
        return out;
    }

    /* Parallel lines at the pattern's angle through its base point, every lineGap, clipped
     * even-odd to the region shrunk (or grown) by the border gap. */
    void lines(const ClipperLib::Paths& region, const Pattern& p, Stream& out, Stream& offs)
    {
        ClipperLib::Paths r = offset(region, p.borderOutward ? p.borderGap : -p.borderGap, p.corner);
        int passes = p.lineStyle == TWICE ? 2 : p.lineStyle == THRICE ? 3 : 1;
        for (int k = 0; k < passes; k++) {
            scan(r, p, p.angle, out);
            if (p.lineStyle == DOUBLE_FILL) scan(r, p, p.angle + M_PI / 2, out);
        }
        if (p.withOffset)
            for (size_t i = 0; i < r.size(); i++) offs.path(toPath(r[i]), true);
    }

    void scan(const ClipperLib::Paths& r, const Pattern& p, double angle, Stream& out)
    {
        if (!(p.lineGap > 0)) return;
        Pt u = { std::cos(angle), std::sin(angle) }, n = { -u.y, u.x };
        std::vector<Path> polys;
        double lo = INFINITY, hi = -INFINITY;
        for (size_t i = 0; i < r.size(); i++) {
            polys.push_back(toPath(r[i]));
            for (size_t j = 0; j < polys.back().size(); j++) {
                double d = polys.back()[j].x * n.x + polys.back()[j].y * n.y;
                lo = std::min(lo, d); hi = std::max(hi, d);
            }
        }
        if (polys.empty()) return;
        double base = p.baseX * n.x + p.baseY * n.y, gap = p.lineGap, eps = (hi - lo) * 1e-6;
        /* a line along the boundary itself marks nothing */
        long long k0 = (long long)std::ceil((lo + eps - base) / gap), k1 = (long long)std::floor((hi - eps - base) / gap);
        if (k1 - k0 > 2000000) return;
        bool reverse = false, connect = p.lineStyle == SERPENTINE_CONNECTED;
        bool serp = connect || p.lineStyle == SERPENTINE;
        bool havePrev = false; Pt prev = {0, 0};
        for (long long k = k0; k <= k1; k++) {
            double d = base + k * gap;
            std::vector<double> s;
            for (size_t i = 0; i < polys.size(); i++) {
                const Path& q = polys[i];
                for (size_t j = 0; j < q.size(); j++) {
                    Pt a = q[j], b = q[(j + 1) % q.size()];
                    double da = a.x * n.x + a.y * n.y, db = b.x * n.x + b.y * n.y;
                    if ((da < d) == (db < d)) continue;
                    double t = (d - da) / (db - da);
                    s.push_back((a.x + t * (b.x - a.x)) * u.x + (a.y + t * (b.y - a.y)) * u.y);
                }
            }
            if (s.size() < 2) continue;
            std::sort(s.begin(), s.end());
            std::vector<std::pair<Pt, Pt> > segs;
            for (size_t i = 0; i + 1 < s.size(); i += 2) {
                Pt a = { u.x * s[i] + n.x * d, u.y * s[i] + n.y * d }, b = { u.x * s[i + 1] + n.x * d, u.y * s[i + 1] + n.y * d };
                segs.push_back(std::make_pair(a, b));
            }
            if (reverse) {
                std::reverse(segs.begin(), segs.end());
                for (size_t i = 0; i < segs.size(); i++) std::swap(segs[i].first, segs[i].second);
            }
            for (size_t i = 0; i < segs.size(); i++) {
                if (connect && havePrev && i == 0 && dist(prev, segs[i].first) <= 3 * gap) out.draw(segs[i].first);
                else out.move(segs[i].first);
                out.draw(segs[i].second);
                prev = segs[i].second; havePrev = true;
            }
            if (serp) reverse = !reverse;
        }
    }

    /* Offset fill, offset in/out and helix: contours at multiples of the gap. The helix joins
     * each contour to the next with a drawn step. */
    void rings(const ClipperLib::Paths& region, const Pattern& p, Stream& out)
    {
        std::vector<ClipperLib::Paths> rs;
        if (p.kind == OFFSET_INOUT) {
            for (int k = 1; k <= p.inCount && p.inGap > 0; k++) {
                ClipperLib::Paths r = offset(region, -k * (double)p.inGap, p.corner);
                if (r.empty()) break;
                rs.push_back(r);
            }
            for (int k = 1; k <= p.outCount && p.outGap > 0; k++) rs.push_back(offset(region, k * (double)p.outGap, p.corner));
        } else if (p.gap > 0) {
            for (int k = 1; k < 100000; k++) {
                ClipperLib::Paths r = offset(region, -k * (double)p.gap, p.corner);
                if (r.empty()) break;
                rs.push_back(r);
            }
            if (p.inwardToOut) std::reverse(rs.begin(), rs.end());
        }
        bool have = false; Pt cur = {0, 0};
        for (size_t i = 0; i < rs.size(); i++)
            for (size_t j = 0; j < rs[i].size(); j++) {
                Path q = toPath(rs[i][j]);
                if (q.size() < 2) continue;
                if (p.kind == HELIX && have) {
                    size_t best = 0;
                    for (size_t m = 1; m < q.size(); m++) if (dist(cur, q[m]) < dist(cur, q[best])) best = m;
                    std::rotate(q.begin(), q.begin() + best, q.end());
                    out.draw(q[0]);
                    for (size_t m = 1; m < q.size(); m++) out.draw(q[m]);
                    out.draw(q[0]);
                } else out.path(q, true);
                cur = q[0]; have = true;
            }
    }
};

}
#endif
