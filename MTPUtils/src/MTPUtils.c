/*
 * MTPUtils: the native helpers that the test code imports from "MTPUtils.dll" (built here as
 * libMTPUtils.so, which Mono finds for that name).
 *
 * VerifyThumb reads the headers of a thumbnail, a JPEG (uFormatCode 1) or an uncompressed TIFF
 * (any other code), into the THUMBDATA that ValidateThumb checks. It returns 0 when the headers
 * were read, and non-zero for data it cannot parse.
 */
#include <stdlib.h>
#include <string.h>

/* Same layout as MTPHelperLibrary.THUMBDATA (LayoutKind.Sequential). */
typedef struct
{
    short sEncodingType;
    short sCompressionScheme;
    short sBitsPerPixelR;
    short sACTableCount;
    short sDCTableCount;
    short sNumColorComponents;
    short sColorFormatHorz;
    short sColorFormatVert;
    short sDensityUnits;
    short sColorScheme;
    int iWidth;
    int iHeight;
    float fPar;
} THUMBDATA;

static unsigned int Read16(const unsigned char* pb, int bBigEndian)
{
    return bBigEndian ? (unsigned int)((pb[0] << 8) | pb[1]) : (unsigned int)((pb[1] << 8) | pb[0]);
}

static unsigned int Read32(const unsigned char* pb, int bBigEndian)
{
    return bBigEndian ? (Read16(pb, 1) << 16) | Read16(pb + 2, 1) : (Read16(pb + 2, 0) << 16) | Read16(pb, 0);
}

/* Walks the JPEG markers up to EOI, skipping the entropy-coded data after each SOS, so that the
 * tables of every scan of a progressive image are counted. */
static int ParseJpeg(const unsigned char* pb, unsigned int cb, THUMBDATA* pThumb)
{
    unsigned int uPos = 2, uLen = 0, i = 0, uXDensity = 0, uYDensity = 0;
    unsigned int uDCTables = 0, uACTables = 0;  /* one bit per table id */
    int bFrameFound = 0, bScanFound = 0;

    if (cb < 4 || pb[0] != 0xFF || pb[1] != 0xD8)
        return 1;

    while (uPos + 4 <= cb)
    {
        unsigned char bMarker;
        if (pb[uPos] != 0xFF)
            return 2;
        bMarker = pb[uPos + 1];
        if (bMarker == 0xFF)                        /* fill byte */
        {
            uPos++;
            continue;
        }
        if (bMarker == 0xD9)                        /* EOI */
            break;
        if (bMarker == 0x01 || (bMarker >= 0xD0 && bMarker <= 0xD7))
        {
            uPos += 2;
            continue;
        }
        uLen = Read16(pb + uPos + 2, 1);
        if (uLen < 2 || uPos + 2 + uLen > cb)
            return 3;

        const unsigned char* pSeg = pb + uPos + 4;
        unsigned int cbSeg = uLen - 2;

        if (bMarker >= 0xC0 && bMarker <= 0xCF && bMarker != 0xC4 && bMarker != 0xC8 && bMarker != 0xCC)
        {
            /* SOFn: C0-C3, C5-C7 Huffman; C9-CB, CD-CF arithmetic; C2, C6, CA, CE progressive */
            unsigned int uComponents;
            if (cbSeg < 6)
                return 4;
            uComponents = pSeg[5];
            if (cbSeg < 6 + 3 * uComponents)
                return 4;
            pThumb->sEncodingType = (bMarker >= 0xC9) ? 1 : 0;
            pThumb->sCompressionScheme = ((bMarker & 0x03) == 0x02) ? 1 : 0;
            pThumb->sBitsPerPixelR = pSeg[0];
            pThumb->iHeight = (int)Read16(pSeg + 1, 1);
            pThumb->iWidth = (int)Read16(pSeg + 3, 1);
            pThumb->sNumColorComponents = (short)uComponents;
            pThumb->sColorFormatHorz = 0;
            pThumb->sColorFormatVert = 0;
            for (i = 0; i < uComponents; i++)
            {
                short sHorz = pSeg[6 + 3 * i + 1] >> 4, sVert = pSeg[6 + 3 * i + 1] & 0x0F;
                if (sHorz > pThumb->sColorFormatHorz)
                    pThumb->sColorFormatHorz = sHorz;
                if (sVert > pThumb->sColorFormatVert)
                    pThumb->sColorFormatVert = sVert;
            }
            bFrameFound = 1;
        }
        else if (bMarker == 0xC4)                   /* DHT: one or more tables */
        {
            unsigned int uOffset = 0;
            while (uOffset + 17 <= cbSeg)
            {
                unsigned int uSymbols = 0;
                for (i = 1; i <= 16; i++)
                    uSymbols += pSeg[uOffset + i];
                if ((pSeg[uOffset] >> 4) == 0)
                    uDCTables |= 1u << (pSeg[uOffset] & 0x0F);
                else
                    uACTables |= 1u << (pSeg[uOffset] & 0x0F);
                uOffset += 17 + uSymbols;
            }
            if (uOffset != cbSeg)
                return 5;
        }
        else if (bMarker == 0xE0 && cbSeg >= 12 && 0 == memcmp(pSeg, "JFIF\0", 5))
        {
            pThumb->sDensityUnits = pSeg[7];
            uXDensity = Read16(pSeg + 8, 1);
            uYDensity = Read16(pSeg + 10, 1);
        }

        uPos += 2 + uLen;
        if (bMarker == 0xDA)                        /* SOS: skip the scan's coded data */
        {
            bScanFound = 1;
            while (uPos + 1 < cb && !(pb[uPos] == 0xFF && pb[uPos + 1] != 0x00 &&
                                      !(pb[uPos + 1] >= 0xD0 && pb[uPos + 1] <= 0xD7)))
                uPos++;
        }
    }

    if (!bFrameFound || !bScanFound)
        return 6;
    for (i = 0; i < 16; i++)
    {
        pThumb->sDCTableCount += (uDCTables >> i) & 1;
        pThumb->sACTableCount += (uACTables >> i) & 1;
    }
    if (uXDensity != 0 && uYDensity != 0 && pThumb->iHeight != 0)
        pThumb->fPar = (float)(pThumb->iWidth * uYDensity) / (float)(pThumb->iHeight * uXDensity);
    return 0;
}

/* Reads the tags of IFD0 that describe the image. */
static int ParseTiff(const unsigned char* pb, unsigned int cb, THUMBDATA* pThumb)
{
    int bBigEndian;
    unsigned int uIfd, uEntries, i;

    if (cb < 8)
        return 1;
    if (pb[0] == 'I' && pb[1] == 'I')
        bBigEndian = 0;
    else if (pb[0] == 'M' && pb[1] == 'M')
        bBigEndian = 1;
    else
        return 1;
    if (Read16(pb + 2, bBigEndian) != 42)
        return 1;
    uIfd = Read32(pb + 4, bBigEndian);
    if (uIfd > cb - 2)
        return 2;
    uEntries = Read16(pb + uIfd, bBigEndian);
    if (uEntries == 0 || uIfd + 2 + 12 * uEntries > cb)
        return 2;

    for (i = 0; i < uEntries; i++)
    {
        const unsigned char* pEntry = pb + uIfd + 2 + 12 * i;
        unsigned int uTag = Read16(pEntry, bBigEndian);
        unsigned int uType = Read16(pEntry + 2, bBigEndian);
        unsigned int uCount = Read32(pEntry + 4, bBigEndian);
        /* SHORT (3) and LONG (4) values; a first SHORT sits in the entry when it fits */
        const unsigned char* pValue = pEntry + 8;
        unsigned int uValue;
        if (uType != 3 && uType != 4)
            continue;
        if (uCount * (uType == 3 ? 2 : 4) > 4)
        {
            unsigned int uOffset = Read32(pEntry + 8, bBigEndian);
            if (uOffset > cb - 4)
                return 3;
            pValue = pb + uOffset;
        }
        uValue = (uType == 3) ? Read16(pValue, bBigEndian) : Read32(pValue, bBigEndian);

        switch (uTag)
        {
            case 256: pThumb->iWidth = (int)uValue; break;
            case 257: pThumb->iHeight = (int)uValue; break;
            case 258: pThumb->sBitsPerPixelR = (short)uValue; break;
            case 259: pThumb->sCompressionScheme = (short)uValue; break;
            case 262: pThumb->sColorScheme = (short)uValue; break;
            case 277: pThumb->sNumColorComponents = (short)uValue; break;
            case 530:                               /* YCbCrSubSampling: horizontal, vertical */
                if (uType == 3 && uCount == 2)
                {
                    pThumb->sColorFormatHorz = (short)uValue;
                    pThumb->sColorFormatVert = (short)Read16(pValue + 2, bBigEndian);
                }
                break;
        }
    }
    if (pThumb->iWidth <= 0 || pThumb->iHeight <= 0)
        return 4;
    return 0;
}

/* The managed THUMBDATA is a class passed by ref, so it arrives as a pointer to its pointer. On
 * return Mono copies the fields from the struct that pointer then names and frees that struct; the
 * one it hands in lies on its own stack. So the fields go back in a struct allocated here. */
int VerifyThumb(const unsigned char* pbBuffer, unsigned int uBytesRead, unsigned int uFormatCode,
                THUMBDATA** ppThumbData)
{
    THUMBDATA* pThumb;
    int iRet;

    if (pbBuffer == NULL || ppThumbData == NULL)
        return -1;
    pThumb = (THUMBDATA*)malloc(sizeof(THUMBDATA));
    if (pThumb == NULL)
        return -1;
    memset(pThumb, 0xFF, sizeof(THUMBDATA));        /* every short and int -1 */
    pThumb->fPar = -1.0f;

    if (1 == uFormatCode)
    {
        pThumb->sACTableCount = 0;
        pThumb->sDCTableCount = 0;
        iRet = ParseJpeg(pbBuffer, uBytesRead, pThumb);
    }
    else
        iRet = ParseTiff(pbBuffer, uBytesRead, pThumb);
    *ppThumbData = pThumb;
    return iRet;
}
