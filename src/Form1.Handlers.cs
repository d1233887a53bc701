/*
 * Edits one trainer at a time through two shared buffers: currenttrainer, the trainer's 20-byte
 * data entry, and currentpokes, six 18-byte rows for its party. TrainerID_SelectedIndexChanged
 * fills them from the two NARC readers and SaveAll_Click writes them back. In between, each
 * control's change handler writes its value straight into those bytes, finding its party slot, and
 * for moves its move number, from the digits at the end of the control's name. A row's layout
 * depends on the trainer type 0 to 3, which decides whether a held item and moves are present, and
 * on the game, since Platinum adds two bytes a row and form data. GetCurrentPokes runs the other
 * way, filling the controls from the buffers, and runs again whenever type or party size change.
 */
using System;
using System.Windows.Forms;

namespace PPTE
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// Fills PForm with the form names of species num and selects formnum, falling back to the
		/// first form when formnum is past the list. It then stores the chosen form in bits 2 and
		/// up of byte 5 of row p, keeping bit 0, which holds species bit 8. Species_IndexChanged
		/// clears the old form bits before calling, so the OR here starts from an empty field.
		/// </summary>
		private void AddPokemonForms(int p, int num, ComboBox PForm, int formnum)
        {
            // Platinum is index 1 in Game; with Diamond/Pearl no form list is built and byte 5 is
            // not touched here.
            if (Game.SelectedIndex == 1)
            {
				// Clearing first keeps the previous species' forms out of the list when the
				// species changes.
				PForm.Items.Clear();
				switch (num)
                {
                    // Twenty-eight forms, so formnum 0 to 27 is kept; the largest index, 27,
                    // shifted by 2 is 108, still within a byte.
                    case 201: // Unown.
                        PForm.Enabled = true;
                        PForm.Items.Add("A");
                        PForm.Items.Add("B");
                        PForm.Items.Add("C");
                        PForm.Items.Add("D");
                        PForm.Items.Add("E");
                        PForm.Items.Add("F");
                        PForm.Items.Add("G");
                        PForm.Items.Add("H");
                        PForm.Items.Add("I");
                        PForm.Items.Add("J");
                        PForm.Items.Add("K");
                        PForm.Items.Add("L");
                        PForm.Items.Add("M");
                        PForm.Items.Add("N");
                        PForm.Items.Add("O");
                        PForm.Items.Add("P");
                        PForm.Items.Add("Q");
                        PForm.Items.Add("R");
                        PForm.Items.Add("S");
                        PForm.Items.Add("T");
                        PForm.Items.Add("U");
                        PForm.Items.Add("V");
                        PForm.Items.Add("W");
                        PForm.Items.Add("X");
                        PForm.Items.Add("Y");
                        PForm.Items.Add("Z");
                        PForm.Items.Add("!");
                        PForm.Items.Add("?");
                        if (formnum < 28)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            // Example: a stored form of 30 is past the 28 entries, so A at index 0
                            // is chosen and 0 is stored.
                            PForm.SelectedIndex = 0;
                        }
                        // Setting SelectedIndex above already fired PForm_IndexChanged, which
                        // wrote the same form bits, so this OR repeats them with the same result.
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 386: // Deoxys.
                        PForm.Enabled = true;
                        PForm.Items.Add("Normal");
                        PForm.Items.Add("Attack");
                        PForm.Items.Add("Defense");
                        PForm.Items.Add("Speed");
                        // Four forms, so formnum 0 to 3 is kept and anything higher becomes
                        // Normal.
                        if (formnum < 4)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    // Both species numbers share one list of three forms.
                    case 412: // Burmy, Wormadam.
                    case 413:
                        PForm.Enabled = true;
                        PForm.Items.Add("Plant");
                        PForm.Items.Add("Sand");
                        PForm.Items.Add("Trash");
                        if (formnum < 3)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    // Both species share two forms; formnum 0 or 1 is kept.
                    case 422: // Shellos & Gastrodon.
                    case 423:
                        PForm.Enabled = true;
                        PForm.Items.Add("West");
                        PForm.Items.Add("East");
                        if (formnum < 2)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 479: // Rotom.
                        PForm.Enabled = true;
                        PForm.Items.Add("Normal");
                        PForm.Items.Add("Heat");
                        PForm.Items.Add("Wash");
                        PForm.Items.Add("Frost");
                        PForm.Items.Add("Spin");
                        PForm.Items.Add("Cut");
                        // Six forms, so formnum 0 to 5 is kept.
                        if (formnum < 6)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
					case 487: // Giratina.
						PForm.Enabled = true;
						PForm.Items.Add("Altered");
						PForm.Items.Add("Origin");
						if (formnum < 2)
						{
							PForm.SelectedIndex = formnum;
						}
						else
						{
							PForm.SelectedIndex = 0;
						}
						currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
						break;
					case 492: // Shaymin.
						PForm.Enabled = true;
						PForm.Items.Add("Land");
						PForm.Items.Add("Sky");
						if (formnum < 2)
						{
							PForm.SelectedIndex = formnum;
						}
						else
						{
							PForm.SelectedIndex = 0;
						}
						currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
						break;
					// Eighteen forms with "???" at index 9; the largest stored value is 17 shifted
					// by 2, which is 68.
					case 493: // Arceus.
						PForm.Enabled = true;
						PForm.Items.Add("Normal");
						PForm.Items.Add("Fighting");
						PForm.Items.Add("Flying");
						PForm.Items.Add("Poison");
						PForm.Items.Add("Ground");
						PForm.Items.Add("Rock");
						PForm.Items.Add("Bug");
						PForm.Items.Add("Ghost");
						PForm.Items.Add("Steel");
						PForm.Items.Add("???");
						PForm.Items.Add("Fire");
						PForm.Items.Add("Water");
						PForm.Items.Add("Grass");
						PForm.Items.Add("Electric");
						PForm.Items.Add("Psychic");
						PForm.Items.Add("Ice");
						PForm.Items.Add("Dragon");
						PForm.Items.Add("Dark");
						if (formnum < 18)
						{
							PForm.SelectedIndex = formnum;
						}
						else
						{
							PForm.SelectedIndex = 0;
						}
						currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
						break;
					// Any other species has no forms: the combo is disabled and byte 5 keeps only
					// bit 0, species bit 8, so no old form survives a species change.
					default:
						if (PForm.Enabled == true)
                        {
                            PForm.Enabled = false;
                        }
                        currentpokes[p, 5] &= 1;
						break;
                }
            }
        }

        /// <summary>
        /// Byte 1 of the data entry is the class, an index in classes.txt order; the loader sets
        /// this combo from the same byte.
        /// </summary>
        private void TrainerClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            currenttrainer[1] = (byte)TrainerClass.SelectedIndex;
        }

        /// <summary>
        /// Byte 16 is 2 for a double battle and 0 otherwise; the loader shows any value other than
        /// 2 as a single battle.
        /// </summary>
        private void IsDoubleBattle_CheckedChanged(object sender, EventArgs e)
        {
            if (IsDoubleBattle.Checked == false)
            {
                currenttrainer[16] = 0;
            }
            else
            {
                currenttrainer[16] = 2;
            }
        }

        /// <summary>
        /// Writes a trainer item as two bytes, low byte first, at 4 + 2 × slot, the offsets the
        /// loader reads back. Example: Item3 at index 300 (0x12C) gives slot 2, so byte 8 = 44 and
        /// byte 9 = 1.
        /// </summary>
        private void Item_IndexChanged(ComboBox Item)
        {
            byte slot;
            // The slot is the last character of the control's name; a failed parse leaves 0.
            byte.TryParse(Item.Name.Substring(Item.Name.Length - 1, 1), out slot);
            // Names count from 1 and rows from 0; the guard keeps a parsed 0 from wrapping to 255.
            if (slot > 0)
            {
                slot = (byte)(slot - 1);
            }

            // An empty selection (-1) stores 255 in both bytes.
            currenttrainer[slot * 2 + 4] = (byte)(Item.SelectedIndex & 255);
            currenttrainer[slot * 2 + 5] = (byte)((Item.SelectedIndex & 65280) >> 8);
        }

        /// <summary>
        /// Each of the four handlers passes its own combo, whose name supplies the slot.
        /// </summary>
        private void Item1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item1);
        }

        private void Item2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item2);
        }

        private void Item3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item3);
        }

        private void Item4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item4);
        }

        /// <summary>
        /// Stores a species number in byte 4 and bit 0 of byte 5 of its row, then rebuilds the form
        /// list. Example: 487 (0x1E7) gives byte 4 = 231 and bit 0 = 1; with form 1 selected, byte
        /// 5 becomes 1 | (1 &lt;&lt; 2) = 5.
        /// </summary>
        private void Species_IndexChanged(ComboBox Species, ComboBox PForm)
        {
            byte slot;
            byte.TryParse(Species.Name.Substring(Species.Name.Length - 1, 1), out slot);
            if (slot > 0)
            {
                slot = (byte)(slot - 1);
            }

            // A disabled species combo is a slot past the party size; its row is left alone and no
            // form list is built for it.
            if (Species.Enabled == true)
            {
                currentpokes[slot, 4] = (byte)(Species.SelectedIndex & 255);
                // The old form is saved before byte 5 is overwritten, so choosing a species again
                // keeps its form, passed down as the preferred index.
                byte formnum = (byte)(currentpokes[slot, 5] & 252);
                // Only bit 8 of the species is kept, so numbers up to 511 fit; the form bits are
                // zeroed here and set again by AddPokemonForms.
                currentpokes[slot, 5] = (byte)(((Species.SelectedIndex & 65280) >> 8) & 1);
                AddPokemonForms(slot, Species.SelectedIndex, PForm, (formnum >> 2));
            }
        }

        /// <summary>
        /// Each wrapper pairs a species combo with the form combo of the same row.
        /// </summary>
        private void Species1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species1, PForm1);
        }

        private void Species2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species2, PForm2);
        }

        private void Species3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species3, PForm3);
        }

        private void Species4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species4, PForm4);
        }

        private void Species5_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species5, PForm5);
        }

        private void Species6_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species6, PForm6);
        }

        /// <summary>
        /// The held item goes in bytes 6 and 7 of the row, low byte first, matching the read in
        /// GetCurrentPokes; the combo is only enabled for types 2 and 3, the layouts with an item
        /// field.
        /// </summary>
        private void PItem_IndexChanged(ComboBox PItem)
        {
            byte slot;
            byte.TryParse(PItem.Name.Substring(PItem.Name.Length - 1, 1), out slot);
            if (slot > 0)
            {
                slot = (byte)(slot - 1);
            }

            // While disabled, as for slots past the party or types without items, the -1 set by
            // GetCurrentPokes writes nothing.
            if (PItem.Enabled == true)
            {
                currentpokes[slot, 6] = (byte)(PItem.SelectedIndex & 255);
                currentpokes[slot, 7] = (byte)((PItem.SelectedIndex & 65280) >> 8);
            }
        }

        private void PItem1_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem1);
        }

        private void PItem2_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem2);
        }

        private void PItem3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem3);
        }

        private void PItem4_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem4);
        }

        private void PItem5_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem5);
        }

        private void PItem6_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem6);
        }

        /// <summary>
        /// Writes one move of one party slot, both taken from the last two digits of the name:
        /// Attack23 is slot 1, move 2.
        /// </summary>
        private void Attack_IndexChanged(ComboBox Attack)
        {
            if (Attack.Enabled == true)
            {
                byte slot;
                byte move;
                byte.TryParse(Attack.Name.Substring(Attack.Name.Length - 2, 1), out slot);
                byte.TryParse(Attack.Name.Substring(Attack.Name.Length - 1, 1), out move);
                if (slot > 0)
                {
                    slot = (byte)(slot - 1);
                }

                if (move > 0)
                {
                    move = (byte)(move - 1);
                }

                // Type 3 places the moves after the two item bytes, so they start at 8; type 1 has
                // no item and starts them at 6. Example: Attack23 writes bytes 12 and 13 for type
                // 3, bytes 10 and 11 for type 1. Types 0 and 2 keep these combos disabled, so the
                // Enabled check ends the handler for them.
                if (currenttype == 0 || currenttype == 3)
                {
                    currentpokes[slot, 8 + (move * 2)] = (byte)(Attack.SelectedIndex & 255);
                    currentpokes[slot, 9 + (move * 2)] = (byte)((Attack.SelectedIndex & 65280) >> 8);
                }
                else
                {
                    currentpokes[slot, 6 + (move * 2)] = (byte)(Attack.SelectedIndex & 255);
                    currentpokes[slot, 7 + (move * 2)] = (byte)((Attack.SelectedIndex & 65280) >> 8);
                }
            }
        }

        /// <summary>
        /// In each wrapper's name the first digit is the slot and the second the move.
        /// </summary>
        private void Attack11_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack11);
        }

        private void Attack21_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack21);
        }

        private void Attack31_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack31);
        }

        private void Attack41_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack41);
        }

        private void Attack51_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack51);
        }

        private void Attack61_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack61);
        }

        private void Attack12_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack12);
        }

        private void Attack22_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack22);
        }

        private void Attack32_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack32);
        }

        private void Attack42_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack42);
        }

        private void Attack52_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack52);
        }

        private void Attack62_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack62);
        }

        private void Attack13_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack13);
        }

        private void Attack23_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack23);
        }

        private void Attack33_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack33);
        }

        private void Attack43_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack43);
        }

        private void Attack53_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack53);
        }

        private void Attack63_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack63);
        }

        private void Attack14_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack14);
        }

        private void Attack24_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack24);
        }

        private void Attack34_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack34);
        }

        private void Attack44_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack44);
        }

        private void Attack54_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack54);
        }

        private void Attack64_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack64);
        }

        /// <summary>
        /// Replaces the form bits of byte 5 while keeping bits 0 and 1; for example, index 3 gives
        /// (byte &amp; 3) | 12.
        /// </summary>
        private void PForm_IndexChanged(ComboBox PForm)
        {
            byte slot;
            byte.TryParse(PForm.Name.Substring(PForm.Name.Length - 1, 1), out slot);
            if (slot > 0)
            {
                slot = (byte)(slot - 1);
            }

            // The index check skips the -1 that an emptied list reports, which shifted by 2 would
            // set every bit from 2 up.
            if (PForm.Enabled == true && PForm.SelectedIndex >= 0)
            {
                currentpokes[slot, 5] = (byte)((currentpokes[slot, 5] & 3) | (PForm.SelectedIndex << 2));
            }
        }

        private void PForm1_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm1);
        }

        private void PForm2_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm2);
        }

        private void PForm3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm3);
        }

        private void PForm4_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm4);
        }

        private void PForm5_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm5);
        }

        private void PForm6_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm6);
        }

		/// <summary>
		/// Writes both buffers back to the entry picked in TrainerID. The data entry is always 20
		/// bytes; the party entry is rebuilt from the first NumberPokemon rows at the row width of
		/// the type.
		/// </summary>
		private void SaveAll_Click(object sender, EventArgs e)
        {
            // Save data.
            datanr.ReplaceEntry(TrainerID.SelectedIndex, 20, currenttrainer);
            // Save pokes.
            int pokesize = 0;
			// These are the same widths as the loader's table; Type's range of 0 to 3, from its
			// designer maximum, means one case always matches.
			switch ((int)Type.Value)
			{
				case 0:
					pokesize = 6;
					break;
				case 1:
					pokesize = 14;
					break;
				case 2:
					pokesize = 8;
					break;
				case 3:
					pokesize = 16;
					break;
			}
            // Example: type 3 on Platinum is 16 + 2 = 18 bytes, the full width of a currentpokes
            // row.
            if (Game.SelectedIndex == 1)
            {
                // Additional fields in Pt.
                pokesize = pokesize + 2;
            }
            // Example: 3 Pokemon at 18 bytes give 54; rows 4 to 6 are not written.
            int newsize = (int)NumberPokemon.Value * pokesize;
            byte[] pokebuffer = new byte[newsize];
            for (int c = 0; c < (int)NumberPokemon.Value; c++)
            {
                for (int d = 0; d < pokesize; d++)
                {
                    pokebuffer[(c * pokesize) + d] = currentpokes[c, d];
                }
            }
            // The new size goes with the buffer, so the entry can grow or shrink.
            pokenr.ReplaceEntry(TrainerID.SelectedIndex, newsize, pokebuffer);
            // When the party shrank, say from 54 to 36 bytes, the difference of 18 is passed to
            // DeleteFromEnd; a growing entry needs no extra call.
            if ((newsize - oldsize) < 0)
            {
                // Need to delete.
                pokenr.DeleteFromEnd(oldsize - newsize);
            }
            // The entry now has its new size, which the next save compares against.
            oldsize = newsize;
        }

        /// <summary>
        /// Level is byte 2 of the row; the designer maximum of 100 keeps it within a byte.
        /// </summary>
        private void Level_ValueChanged(NumericUpDown Level)
        {
            byte slot;
            byte.TryParse(Level.Name.Substring(Level.Name.Length - 1, 1), out slot);
            if (slot > 0)
            {
                slot = (byte)(slot - 1);
            }

            // Disabled levels belong to slots past the party size and write nothing.
            if (Level.Enabled == true)
            {
                currentpokes[slot, 2] = (byte)Level.Value;
            }
        }

        private void Level1_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level1);
        }

        private void Level2_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level2);
        }

        private void Level3_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level3);
        }

        private void Level4_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level4);
        }

        private void Level5_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level5);
        }

        private void Level6_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level6);
        }

        /// <summary>
        /// Changes the row layout when the type crosses between the itemless types 0 and 1 and the
        /// item types 2 and 3, moving bytes 6 onward by two places so the item field at 6 and 7 is
        /// added or removed. Moving between 0 and 1, or between 2 and 3, leaves the rows as they
        /// are.
        /// </summary>
        private void Type_ValueChanged(object sender, EventArgs e)
        {
            // Equal values skip everything, which is how the loader sets Type without shifting
            // rows that already match their type.
            if (currenttype != (byte)Type.Value)
            {
                currenttrainer[0] = (byte)Type.Value;
                switch ((byte)Type.Value)
                {
                    case 0: // Normal
                    case 1: // Normal - item
                        // Dropping the item: bytes 8 to 17 move to 6 to 15 and the item is lost;
                        // bytes 16 and 17 keep their old values.
                        if (currenttype >= 2)
                        {
                            // Need to resize.
                            for (int a = 0; a < 6; a++)
                            {
                                for (int b = 6; b < 16; b++)
                                {
                                    currentpokes[a, b] = currentpokes[a, b + 2];
                                }
                            }
                        }
                        break;
                    case 2: // Moves
                    case 3: // Moves - item
                        // Adding the item: copying downward from 17 keeps each source byte from
                        // being overwritten before it is read. Example: type 1 on Platinum has
                        // moves at 6 to 13 and extra bytes at 14 and 15; afterwards they sit at 8
                        // to 15 and 16 to 17, the type 3 layout.
                        if (currenttype <= 1)
                        {
                            // Need to resize.
                            for (int a = 0; a < 6; a++)
                            {
                                for (int b = 17; b >= 6; b--)
                                {
                                    currentpokes[a, b] = currentpokes[a, b - 2];
                                }
                                // Bytes 6 and 7 received copies of bytes 4 and 5, so they are
                                // cleared to an empty item.
                                currentpokes[a, 6] = 0;
                                currentpokes[a, 7] = 0;
                            }
                        }
                        break;
                }
                // Updated before GetCurrentPokes, which picks move offsets and enabled controls
                // from currenttype.
                currenttype = (byte)Type.Value;
                GetCurrentPokes();
            }
        }

        /// <summary>
        /// Double battle is offered only with at least two Pokemon; byte 3 holds the party size,
        /// and GetCurrentPokes enables or disables the slots to match.
        /// </summary>
        private void NumberPokemon_ValueChanged(object sender, EventArgs e)
        {
            if ((byte)NumberPokemon.Value < 2)
            {
                IsDoubleBattle.Enabled = false;
            }
            else
            {
                IsDoubleBattle.Enabled = true;
            }
            currenttrainer[3] = (byte)NumberPokemon.Value;
            GetCurrentPokes();
        }

        /// <summary>
        /// Reading Value makes the NumericUpDown parse text the user typed, so ValueChanged and the
        /// handlers above run on each key release rather than only when focus leaves the control.
        /// </summary>
        private void UpDown_KeyUp(NumericUpDown UpDown)
        {
            decimal tempvalue = UpDown.Value;
        }

        private void Level1_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level1);
        }

        private void Level2_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level2);
        }

        private void Level3_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level3);
        }

        private void Level4_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level4);
        }

        private void Level5_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level5);
        }

        private void Level6_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level6);
        }

        private void Type_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Type);
        }

        private void NumberPokemon_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(NumberPokemon);
        }

        /// <summary>
        /// TrainerID accepts typed text; an exact match of an entry number selects that entry,
        /// which loads it through TrainerID_SelectedIndexChanged, and only then are both save
        /// commands enabled. Example: with at least 13 entries, typing 1 then 2 selects entry 1 and
        /// then entry 12.
        /// </summary>
        private void TrainerID_TextChanged(object sender, EventArgs e)
        {
            int a = TrainerID.FindStringExact(TrainerID.Text);
            if ((TrainerID.Text.Equals("") == false) && (a >= 0))
            {
                SaveAll.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;
                TrainerID.SelectedIndex = a;
                // The caret moves to the end with nothing selected, so the next typed digit
                // extends the number.
                TrainerID.SelectionStart = TrainerID.Text.Length;
                TrainerID.SelectionLength = 0;
            }
            else
            {
                SaveAll.Enabled = false;
                saveAllToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// The second dialog opens only after the first returns OK, and both must succeed before
        /// anything is loaded.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog data = new OpenFileDialog();
            data.Title = "Open the trainer data NARC (trdata.narc)";
            OpenFileDialog pokes = new OpenFileDialog();
            pokes.Title = "Open the trainer Pokemon NARC (trpoke.narc)";
            if (data.ShowDialog() == DialogResult.OK && pokes.ShowDialog() == DialogResult.OK)
            {
                OpenNarcs(data.FileName, pokes.FileName);
            }
        }

        /// <summary>
        /// Opens both NARCs and lists their entry numbers as text, so that a typed number finds
        /// its entry through TrainerID_TextChanged.
        /// </summary>
        private void OpenNarcs(string datapath, string pokepath)
        {
            datanr = new NarcReader(datapath);
            pokenr = new NarcReader(pokepath);
            TrainerID.Items.Clear();
            int count = datanr.EntryCount;
            for (int i = 0; i < count; i++)
            {
                // Entries are listed as their numbers from 0, so an item's index and its text name
                // the same entry.
                TrainerID.Items.Add(i.ToString());
            }
            // Set before the call below so Game_SelectedIndexChanged sees the files as loaded and
            // unlocks TrainerID if a game is already picked.
            pokedataloaded = true;
            Game_SelectedIndexChanged(Game, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the picked trainer: its 20-byte data entry and its party entry, cut into rows of
        /// the size SaveAll_Click uses for its type and game.
        /// </summary>
        private void TrainerID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TrainerID.SelectedIndex >= 0)
            {
                currenttrainer = datanr.ReadEntry(TrainerID.SelectedIndex);
                byte[] pokes = pokenr.ReadEntry(TrainerID.SelectedIndex);
                // Kept for SaveAll_Click, which shrinks the party entry by the difference when the
                // saved entry is smaller.
                oldsize = pokes.Length;
                currenttype = currenttrainer[0];
                // Example: type 1 on Diamond/Pearl reads 14-byte rows and type 3 on Platinum
                // 18-byte rows; the game picked at this moment sets the width.
                int pokesize = new int[] { 6, 14, 8, 16 }[currenttype] + (Game.SelectedIndex == 1 ? 2 : 0);
                // A fresh array each load leaves zeros in every byte the entry doesn't fill, so
                // nothing from the previous trainer remains.
                currentpokes = new byte[6, 18];
                // Example: a 36-byte entry with 6-byte rows fills rows 0 to 5, and byte 13 lands
                // in row 2, column 1; bytes past six rows are skipped.
                for (int i = 0; i < pokes.Length && i < 6 * pokesize; i++)
                {
                    currentpokes[i / pokesize, i % pokesize] = pokes[i];
                }
                // currenttype already holds the type, so Type_ValueChanged shifts nothing.
                Type.Value = currenttype;
                // Each assignment fires its handler, which writes the same value back into
                // currenttrainer.
                TrainerClass.SelectedIndex = currenttrainer[1];
                NumberPokemon.Value = currenttrainer[3];
                // Items are two-byte numbers at 4, 6, 8 and 10, the offsets Item_IndexChanged
                // writes.
                Item1.SelectedIndex = BitConverter.ToUInt16(currenttrainer, 4);
                Item2.SelectedIndex = BitConverter.ToUInt16(currenttrainer, 6);
                Item3.SelectedIndex = BitConverter.ToUInt16(currenttrainer, 8);
                Item4.SelectedIndex = BitConverter.ToUInt16(currenttrainer, 10);
                IsDoubleBattle.Checked = currenttrainer[16] == 2;
                // Called directly because Type and NumberPokemon fire nothing when their values
                // match those of the previous trainer.
                GetCurrentPokes();
            }
        }

        /// <summary>
        /// Shows the rows of currentpokes in the party slots; slots past NumberPokemon are
        /// disabled. Each control is enabled before its value is set, so its handler writes the
        /// same bytes back.
        /// </summary>
        private void GetCurrentPokes()
        {
            ComboBox[] species = { Species1, Species2, Species3, Species4, Species5, Species6 };
            ComboBox[] forms = { PForm1, PForm2, PForm3, PForm4, PForm5, PForm6 };
            NumericUpDown[] levels = { Level1, Level2, Level3, Level4, Level5, Level6 };
            ComboBox[] pitems = { PItem1, PItem2, PItem3, PItem4, PItem5, PItem6 };
            // Attacks are listed four to a slot, so attacks[p * 4 + m] is move m of slot p.
            ComboBox[] attacks = { Attack11, Attack12, Attack13, Attack14, Attack21, Attack22, Attack23, Attack24,
                Attack31, Attack32, Attack33, Attack34, Attack41, Attack42, Attack43, Attack44,
                Attack51, Attack52, Attack53, Attack54, Attack61, Attack62, Attack63, Attack64 };
            // Type 3 keeps its moves after the held item.
            int moves = (currenttype == 3) ? 8 : 6;
            for (int p = 0; p < 6; p++)
            {
                // Example: with a party of 4, slots 0 to 3 are enabled and slots 4 and 5 are shown
                // but disabled.
                bool enabled = p < NumberPokemon.Value;
                species[p].Enabled = enabled;
                // Form combos start disabled and empty; AddPokemonForms enables one again only for
                // a species with forms on Platinum.
                forms[p].Enabled = false;
                forms[p].Items.Clear();
                // The species number is byte 4 plus bit 0 of byte 5 as bit 8: 231 with bit 0 set
                // gives 487.
                species[p].SelectedIndex = currentpokes[p, 4] | ((currentpokes[p, 5] & 1) << 8);
                // Run again for an unchanged species, so PForm shows this row's form.
                Species_IndexChanged(species[p], forms[p]);
                levels[p].Enabled = enabled;
                levels[p].Value = currentpokes[p, 2];
                // Held items exist only in types 2 and 3; other types show an empty combo.
                pitems[p].Enabled = enabled && currenttype >= 2;
                pitems[p].SelectedIndex = pitems[p].Enabled ? currentpokes[p, 6] | (currentpokes[p, 7] << 8) : -1;
                for (int m = 0; m < 4; m++)
                {
                    ComboBox attack = attacks[p * 4 + m];
                    attack.Enabled = enabled && (currenttype == 1 || currenttype == 3);
                    // Example: for type 3 and m = 2 this reads bytes 12 and 13; for type 1, bytes
                    // 10 and 11.
                    attack.SelectedIndex = attack.Enabled ? currentpokes[p, moves + m * 2] | (currentpokes[p, moves + m * 2 + 1] << 8) : -1;
                }
            }
        }

        /// <summary>
        /// TrainerID unlocks only once a game is picked and both files are open, in either order,
        /// since OpenNarcs also calls this handler.
        /// </summary>
        private void Game_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Game.SelectedIndex >= 0)
            {
                TrainerID.Enabled = pokedataloaded;
            }
        }
    }
}
