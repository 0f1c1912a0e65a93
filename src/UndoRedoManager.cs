/*
 * Keeps a bounded history of byte-array snapshots with a cursor for stepping back and forward.
 * UndoAdd discards entries after the cursor before appending, while Undo and Redo move the cursor
 * and return the snapshot there.
 */
using System;
using System.Collections.Generic;

namespace Norrarel {
    public class UndoRedoManager {

        /// <summary>
        /// Adding a sixteenth snapshot drops the oldest and shifts the cursor down one.
        /// </summary>
        private const int max = 15;
        private List<byte[]> list = new List<byte[]>();
        private int index = -1;

        public UndoRedoManager() {

        }

        public void Clear() {
            list.Clear();
            index = -1;
        }

        public void UndoAdd(byte[] bytes) {
            // Removes redo entries past the cursor; with 5 entries and index 2, entries 4 and 3
            // go.
            for (int i = list.Count - 1; i > index; i--) {
                if (i < list.Count) {
                    list.RemoveAt(i);
                }
            }

            list.Add(bytes);
            index++;

            if (index > list.Count) {
                index = list.Count;
            }
            if (list.Count > max) {
                list.RemoveAt(0);
                index--;
            }
        }

        public byte[] Undo() {
            if (list.Count == 0) {
                return null;
            }

            index--;

            // At the first snapshot, Undo keeps index 0 and returns that snapshot again.
            if (index < 0) {
                index = 0;
            }
            if (index > list.Count - 1) {
                index = list.Count - 1;
            }

            byte[] bytes = list[index];
            if (bytes == null) {
                index++;
            }

            return bytes;
        }

        public byte[] Redo() {
            if (list.Count == 0) {
                return null;
            }

            index++;

            // Past the newest snapshot, the cursor stays on the last entry and null is returned.
            if (index >= list.Count) {
                index = list.Count - 1;
                return null;
            }

            byte[] bytes = list[index];
            if (bytes == null) index--;

            if (index < 0) index = 0;

            return bytes;
        }

        public void remove() {
            list.RemoveAt(index);
            index--;
        }

    }
}
