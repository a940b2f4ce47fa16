/* Stand-in for LORDERIA.PolygonClipper.dll, the GPC-style polygon clipper that 013
 * LORDERIAClipperGPC calls: gpc_polygon_clip (difference, intersection, xor, union of two polygons
 * with holes), gpc_free_polygon and the text form read and written by gpc_read_polygon and
 * gpc_write_polygon. The clipping is handed on to Clipper (Debian's libpolyclipping). Results are
 * allocated with malloc, which the caller frees with gpc_free_polygon. */
#include <clipper.hpp>
#include <cstdio>
#include <cstdlib>
#include <cmath>

extern "C" {
typedef struct { double x, y; } gpc_vertex;
typedef struct { int num_vertices; gpc_vertex* vertex; } gpc_vertex_list;
typedef struct { int num_contours; int* hole; gpc_vertex_list* contour; } gpc_polygon;
}

static double maxCoord(const gpc_polygon* p, double m)
{
    for (int i = 0; i < p->num_contours; i++)
        for (int j = 0; j < p->contour[i].num_vertices; j++)
            m = std::fmax(m, std::fmax(std::fabs(p->contour[i].vertex[j].x), std::fabs(p->contour[i].vertex[j].y)));
    return m;
}

static ClipperLib::Paths toPaths(const gpc_polygon* p, double scale)
{
    ClipperLib::Paths r(p->num_contours);
    for (int i = 0; i < p->num_contours; i++)
        for (int j = 0; j < p->contour[i].num_vertices; j++)
            r[i].push_back(ClipperLib::IntPoint((ClipperLib::cInt)llround(p->contour[i].vertex[j].x * scale),
                                                (ClipperLib::cInt)llround(p->contour[i].vertex[j].y * scale)));
    return r;
}

extern "C" {

/* set_operation: 0 difference, 1 intersection, 2 xor, 3 union. */
void gpc_polygon_clip(int set_operation, gpc_polygon* subject, gpc_polygon* clip, gpc_polygon* result)
{
    double m = maxCoord(clip, maxCoord(subject, 0));
    double scale = m > 0 ? 1e9 / m : 1;
    static const ClipperLib::ClipType ops[] = { ClipperLib::ctDifference, ClipperLib::ctIntersection, ClipperLib::ctXor, ClipperLib::ctUnion };
    ClipperLib::Clipper c;
    c.AddPaths(toPaths(subject, scale), ClipperLib::ptSubject, true);
    c.AddPaths(toPaths(clip, scale), ClipperLib::ptClip, true);
    ClipperLib::Paths out;
    c.Execute(ops[set_operation & 3], out, ClipperLib::pftEvenOdd, ClipperLib::pftEvenOdd);
    result->num_contours = (int)out.size();
    result->hole = (int*)malloc(sizeof(int) * (out.size() + 1));
    result->contour = (gpc_vertex_list*)malloc(sizeof(gpc_vertex_list) * (out.size() + 1));
    for (size_t i = 0; i < out.size(); i++) {
        result->hole[i] = !ClipperLib::Orientation(out[i]);
        result->contour[i].num_vertices = (int)out[i].size();
        result->contour[i].vertex = (gpc_vertex*)malloc(sizeof(gpc_vertex) * (out[i].size() + 1));
        for (size_t j = 0; j < out[i].size(); j++) {
            result->contour[i].vertex[j].x = out[i][j].X / scale;
            result->contour[i].vertex[j].y = out[i][j].Y / scale;
        }
    }
}

void gpc_free_polygon(gpc_polygon* p)
{
    for (int i = 0; i < p->num_contours; i++) free(p->contour[i].vertex);
    free(p->hole);
    free(p->contour);
    p->num_contours = 0; p->hole = 0; p->contour = 0;
}

/* Text form: the contour count, then per contour its vertex count, the hole flag when
 * read_hole_flags is set, and one "x y" pair a line. */
void gpc_read_polygon(FILE* fp, int read_hole_flags, gpc_polygon* p)
{
    p->num_contours = 0; p->hole = 0; p->contour = 0;
    int n = 0;
    if (!fp || fscanf(fp, "%d", &n) != 1 || n < 0) return;
    p->hole = (int*)calloc(n + 1, sizeof(int));
    p->contour = (gpc_vertex_list*)calloc(n + 1, sizeof(gpc_vertex_list));
    for (int i = 0; i < n; i++) {
        int v = 0;
        if (fscanf(fp, "%d", &v) != 1 || v < 0) break;
        if (read_hole_flags && fscanf(fp, "%d", &p->hole[i]) != 1) break;
        p->contour[i].vertex = (gpc_vertex*)malloc(sizeof(gpc_vertex) * (v + 1));
        p->contour[i].num_vertices = v;
        p->num_contours = i + 1;
        for (int j = 0; j < v; j++)
            if (fscanf(fp, "%lf %lf", &p->contour[i].vertex[j].x, &p->contour[i].vertex[j].y) != 2) {
                p->contour[i].num_vertices = j;
                return;
            }
    }
}

void gpc_write_polygon(FILE* fp, int write_hole_flags, gpc_polygon* p)
{
    if (!fp) return;
    fprintf(fp, "%d\n", p->num_contours);
    for (int i = 0; i < p->num_contours; i++) {
        fprintf(fp, "%d\n", p->contour[i].num_vertices);
        if (write_hole_flags) fprintf(fp, "%d\n", p->hole ? p->hole[i] : 0);
        for (int j = 0; j < p->contour[i].num_vertices; j++)
            fprintf(fp, "% .*lf % .*lf\n", 17, p->contour[i].vertex[j].x, 17, p->contour[i].vertex[j].y);
    }
}

}
