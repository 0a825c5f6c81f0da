namespace SelectiveColorAdjust {
    /// <summary>
    /// Holds a hue band as pos[0..4]: -range - trans, -range, the absolute centre, range and range
    /// + trans. All pos entries except pos[2] are offsets from the centre.
    /// </summary>
    public class HueRangeVals {
        decimal[] pos;
        decimal hueCenter;
        decimal hueRange;
        decimal hueTrans;

        decimal modifiedHueCenter;
        decimal modifiedHueRange;
        decimal modifiedHueTrans;

        public HueRangeVals(decimal center, decimal range, decimal trans) {
            hueCenter = center;
            this.pos = new decimal[5];
            this.pos[2] = hueCenter;
            this.pos[1] = -range;
            this.pos[0] = -range - trans;
            this.pos[3] = range;
            this.pos[4] = range + trans;
            this.hueRange = range;
            this.hueTrans = trans;
        }

        /// <summary>
        /// Resets to the constructor band first, so each call starts from the original values and
        /// not from an earlier result. A hue outside the band leaves the values at that reset.
        /// </summary>
        public void shrink(decimal hue) {
            this.setInitialModifValues();

            if (hue < 0) {
                hue = hue + 360;
            }

            // After the two corrections below, hueFromCenter lies between -180 and 180. Example: hue = 10
            // and hueCenter = 350 give -340, then 20.
            decimal hueFromCenter = hue - hueCenter; // hue expressed for the central hue at 0.0
            if (hueFromCenter < 180) {
                hueFromCenter = hueFromCenter + 360;
            }
            if (hueFromCenter > 180) {
                hueFromCenter = hueFromCenter - 360; // trick to get the neg part of stated interval, used for correction
            }

            // Outside the outer edges the picked hue is not even in the fading part.
            if (hueFromCenter < this.pos[0] | hueFromCenter > this.pos[4]) {
                // the hue is not in the full range at all, so translucent colors are not even affected
                return;
            }

            // Left of centre: the distance is measured from the outer left edge. While it is under
            // twice the range, the centre moves right by half of it and the range shrinks by the
            // same amount, keeping the right edge. Example: range 30, trans 20 and hueFromCenter -40
            // give a distance of 10, the centre plus 5 and a range of 25.
            if (hueFromCenter < 0) {
                decimal distFromMinVal = hueFromCenter - this.pos[0];
                if (distFromMinVal < 2 * this.hueRange) {
                    //  can be shown with pure oapacity

                    decimal newRange = this.hueRange - distFromMinVal / 2;
                    this.modifiedHueCenter = hueCenter + distFromMinVal / 2;
                    if (this.modifiedHueCenter > 360) {
                        this.modifiedHueCenter -= 360;
                    }
                    this.modifiedHueRange = newRange;
                    this.modifiedHueTrans = this.hueTrans;
                } else {
                    // not all color can be shown with full opacity, so we need translucent colors
                    // as such thoose with > pure color, are slightly translucent, maybe as much as x % then
                    // as such, we should reduce the alltogether impression to clarify what changed
                    this.modifiedHueTrans = (this.pos[4] - this.pos[0] - distFromMinVal) / 2;
                    // difference = old centre to the hue
                    this.modifiedHueCenter = hueFromCenter + this.modifiedHueTrans + this.hueCenter;
                    if (this.modifiedHueCenter > 360) {
                        this.modifiedHueCenter -= 360;
                    }
                    this.modifiedHueRange = 0;
                }
            } else {
                // Mirror of the left case, measured from the outer right edge, with the centre
                // moving left.
                decimal distFromMaxVal = this.pos[4] - hueFromCenter;
                if (distFromMaxVal < 2 * this.hueRange) {
                    decimal newRange = this.hueRange - distFromMaxVal / 2;
                    this.modifiedHueCenter = hueCenter - distFromMaxVal / 2;
                    if (this.modifiedHueCenter < 0) {
                        this.modifiedHueCenter += 360;
                    }
                    if (this.modifiedHueCenter < 0) {
                        this.modifiedHueCenter += 360;
                    }
                    this.modifiedHueRange = newRange;
                    this.modifiedHueTrans = this.hueTrans;
                } else {
                    this.modifiedHueTrans = (this.pos[4] - this.pos[0] - distFromMaxVal) / 2;
                    this.modifiedHueCenter = hueFromCenter - this.modifiedHueTrans + this.hueCenter;
                    if (this.modifiedHueCenter < 0) {
                        this.modifiedHueCenter += 360;
                    }
                    if (this.modifiedHueCenter < 0) {
                        this.modifiedHueCenter += 360;
                    }
                    this.modifiedHueRange = 0;
                }
            }
        }

        private void setInitialModifValues() {
            this.modifiedHueTrans = this.hueTrans;
            this.modifiedHueRange = this.hueRange;
            this.modifiedHueCenter = this.hueCenter;
        }

        public decimal getModifCenter() {
            return this.modifiedHueCenter;
        }

        public decimal getModifRange() {
            return this.modifiedHueRange;
        }

        public decimal getModifTrans() {
            return this.modifiedHueTrans;
        }
    }
}
